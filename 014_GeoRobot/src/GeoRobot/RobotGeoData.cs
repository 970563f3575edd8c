/*
 * Holds one shared set of robot piles and turns a regular grid of them into per-pile neighbour
 * spacings. PrepareToSelectePile drives the work: CheckDataRegular compares every pile with the
 * first, GetRowCount and CountPileRows count the distinct top-node X and Y values, and
 * GenerateDirctionData sorts the list and fills each pile's R11, R12, R21 and R22. Every caller of
 * GetThis shares one instance, and with it Piles and the row counts, so the piles must be loaded
 * before preparation runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace GeoRobot
{
    public class RobotGeoData
    {
        private static RobotGeoData mydata = null;

        private bool isActiveRobot = false;
        private bool isSelected = false;

        private List<RobotGeoPile> piles = null;

        private int rowByXCount;
        private int rowByYCount;

        /// <summary>
        /// The constructor has no access modifier, so it is private and instances come only through
        /// GetThis.
        /// </summary>
        RobotGeoData()
        {
            IsActiveRobot = false;

            IsSelectedData = false;

            this.Piles = new List<RobotGeoPile>();

            RowByXCount = 0;

            RowByYCount = 0;
        }

        public static RobotGeoData GetThis
        {
            get
            {
                // The first read creates the instance, and every later read returns that same
                // object.
                if (mydata == null)
                {
                    mydata = new RobotGeoData();
                }

                return mydata;
            }
        }

        public bool IsActiveRobot
        {
            get { return this.isActiveRobot; }
            set { this.isActiveRobot = value; }
        }

        public bool IsSelectedData
        {
            get { return this.isSelected; }
            set { this.isSelected = value; }
        }

        public List<RobotGeoPile> Piles
        {
            get { return this.piles; }
            set { this.piles = value; }
        }

        public int RowByXCount
        {
            get { return this.rowByXCount; }
            set { this.rowByXCount = value; }
        }

        public int RowByYCount
        {
            get { return this.rowByYCount; }
            set { this.rowByYCount = value; }
        }

        /// <summary>
        /// Resets the selection and the pile list but leaves IsActiveRobot and both row counts
        /// unchanged.
        /// </summary>
        public void Clear()
        {
            isSelected = false;
            Piles = new List<RobotGeoPile>();
        }

        public string ToString()
        {
            string outV;

            // Unselected data gives an empty string even when piles exist; selected data appends
            // each pile's text in list order with no separator.
            if (!IsSelectedData)
            {
                outV = string.Empty; ;
            }
            else
            {
                outV = string.Empty; ;
                foreach (RobotGeoPile currentData in Piles)
                {
                    outV = outV + currentData.ToString();
                }
            }

            return outV;
        }

        /// <summary>
        /// On any failure it returns false before touching the row counts or the pile order; only
        /// success stores the counts and sorts the list.
        /// </summary>
        public bool PrepareToSelectePile()
        {
            if (!CheckDataRegular())
            {
                return false;
            }

            int rC = 0;
            int cC = 0;
            bool flag = false;

            flag = GetRowCount(out rC, out cC);
            if (!flag)
            {
                return false;
            }

            // rC is the number of distinct top-node X values (piles per sorted row) and cC the
            // number of distinct Y values.
            RowByXCount = rC;
            RowByYCount = cC;
            GenerateDirctionData(rC, cC);

            return flag;
        }

        private void GenerateDirctionData(int rowXCount, int rowYCount)
        {
            int count = Piles.Count();
            if (count <= 0)
            {
                return;
            }

            // After sorting by Y then X, each run of rowXCount entries is one row, so index±1
            // reaches X neighbours and index±rowXCount reaches Y neighbours.
            SortPiles();

            int x = 0;
            int y = 1;
            for (int index = 0; index < count; index++)
            {
                // x counts 1..rowXCount within a row and wraps to 1, moving y to the next row.
                x++;
                if (x > rowXCount)
                {
                    x = 1;
                    y++;
                }

                // For X values 0, 5, 10 and Y values 0, 4, index 1 has x=2, y=1, so prevX=5,
                // nextX=5, prevY=0 (first row) and nextY is Piles[4].Y-Piles[1].Y=4.
                double prevX = (x == 1) ? 0.0 : (Piles[index].GetTopNode.X - Piles[index - 1].GetTopNode.X);
                double nextX = (x == rowXCount) ? 0.0 : (Piles[index + 1].GetTopNode.X - Piles[index].GetTopNode.X);
                double prevY = (y == 1) ? 0.0 : (Piles[index].GetTopNode.Y - Piles[index - rowXCount].GetTopNode.Y);
                double nextY = (y == rowYCount) ? 0.0 : (Piles[index + rowXCount].GetTopNode.Y - Piles[index].GetTopNode.Y);

                RobotGeoPile currentPile = Piles[index];
                // R11 and R12 take the next and previous Y spacing, and R21 and R22 the previous
                // and next X spacing; edges get 0.0.
                currentPile.R11 = nextY;
                currentPile.R12 = prevY;
                currentPile.R21 = prevX;
                currentPile.R22 = nextX;
                Piles[index] = currentPile;
            }
        }

        private void SortPiles()
        {
            if (Piles == null || Piles.Count <= 1)
            {
                return;
            }

            // Sort all RobotGeoPile by center position value order
            var orderedPiles = Piles.OrderBy(u => u.GetTopNode.Y).ThenBy(v => v.GetTopNode.X);

            // OrderBy is stable, so piles with equal X and Y keep their earlier relative order;
            // ToList then assigns a fresh list to Piles.
            Piles = orderedPiles.ToList();
        }

        private bool GetRowCount(out int rowXCount, out int rowYCount)
        {
            if (Piles == null)
            {
                rowXCount = 0;
                rowYCount = 0;
                return false;
            }

            // A single pile counts as a 1 by 1 grid without any grouping.
            if (Piles.Count == 1)
            {
                rowXCount = 1;
                rowYCount = 1;
                return true;
            }

            if (Piles.Count > 1)
            {
                rowXCount = CountPileRows(true);
                rowYCount = CountPileRows(false);
            }
            else
            {
                rowXCount = 0;
                rowYCount = 0;
            }

            // A zero from either count, meaning the groups were uneven, makes the whole
            // preparation fail.
            return rowXCount != 0 && rowYCount != 0;
        }

        private int CountPileRows(bool isCountX)
        {
            if (Piles == null || Piles.Count <= 1)
            {
                return 0;
            }

            List<CoordinateCount> groupData;
            if (isCountX)
            {
                // Groups on exact double values, so coordinates that differ only slightly form
                // separate groups.
                groupData = (from n in Piles
                             group n by n.GetTopNode.X into u
                             select new CoordinateCount(u.Key, u.Count())).ToList();
            }
            else
            {
                groupData = (from n in Piles
                             group n by n.GetTopNode.Y into u
                             select new CoordinateCount(u.Key, u.Count())).ToList();
            }

            // Every group must hold as many piles as the first: X values 0, 5, 10 with two piles
            // each return 3, but if one X held three piles the result is 0.
            int rowCount = groupData[0].Count;
            int unequalCount = groupData.Count(delegate (CoordinateCount item)
            {
                return item.Count != rowCount;
            });

            if (unequalCount != 0)
            {
                return 0;
            }

            return groupData.Count;
        }

        private bool CheckDataRegular()
        {
            bool result = false;

            // One pile is always regular, while an empty list falls through to return false.
            if (Piles.Count == 1)
            {
                return true;
            }

            if (Piles.Count <= 1)
            {
                return result;
            }

            RobotGeoPile firstGeoPile = Piles[0];

            // Each pile is checked against the first; a difference in length, vertical length, top
            // Z or cross section ends the check with false.
            for (int index = 1; index <= Piles.Count - 1; index++)
            {
                RobotGeoPile currentPile = Piles[index];

                if (firstGeoPile.Length() != currentPile.Length())
                {
                    return false;
                }

                if (firstGeoPile.VerticalLength() != currentPile.VerticalLength())
                {
                    return false;
                }

                RobotGeoNode firstPoint = firstGeoPile.GetTopNode;
                RobotGeoNode currentPoint = currentPile.GetTopNode;
                if (firstPoint.Z != currentPoint.Z)
                {
                    return false;
                }

                RobotGeoSection GeoSection = firstGeoPile.CrossSection;
                if (!GeoSection.IsIdentical(currentPile.CrossSection))
                {
                    return false;
                }

                // result becomes true only after a comparison passes, so the loop ends true only
                // when every pile matched.
                result = true;
            }

            return result;
        }
    }
}
