/*
 * Builds two side-menu groups, start and results, whose elements carry localized text bindings,
 * icons and mouse-click handlers. InstalizeIcons must run before the groups or the click handlers
 * are used, because it creates both groups and then fills each one. Each click handler translates
 * its element into a SelectionTypes value and raises OnMenuItemSelected through the shared
 * _onMenuItemSelected delegate. The results and report handlers first check the clicked label's
 * TabViewModel; when results are not enabled, they warn the user, raise a Piles selection and move
 * the visual selection back to the start group.
 */
using System;
using TabModule.Resource;
using System.Windows.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Data;
using BIMCommonUtils.SideMenu;
using TabModule.View.SideMenu.Enums;
using TabModule.ViewModel;
using Strings = TabModule.Resource.Strings;
using CommonImagesSources = TabModule.Resource.CommonImagesSources;

namespace TabModule.View.SideMenu
{
    public class BaseConnection
    {
        #region Attributes
        /// <summary>
        /// Signature used for menu selections; the args carry the chosen SelectionTypes value.
        /// </summary>
        public delegate void MenuItemSelectedEventHandler(object sender, SelectedMenuItemEventArgs e);

        /// <summary>
        /// Null until InstalizeIcons runs; the StartGroup property returns this field as is.
        /// </summary>
        private SideMenuGroup _startGroup;
        private SideMenuGroup _resultsGroup;
        /// <summary>
        /// Backing store for OnMenuItemSelected. It is invoked directly with no null check, so at
        /// least one handler must subscribe before any menu element is clicked.
        /// </summary>
        private MenuItemSelectedEventHandler _onMenuItemSelected;
        #endregion

        #region Properties
        public SideMenuGroup StartGroup
        {
            get
            {
                return _startGroup;
            }
        }

        public SideMenuGroup ResultsGroup
        {
            get
            {
                return _resultsGroup;
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Custom accessors make subscription lock-free. Each accessor builds a new combined
        /// delegate and keeps it only if the field still holds the value it read.
        /// </summary>
        public event MenuItemSelectedEventHandler OnMenuItemSelected
        {
            add
            {
                MenuItemSelectedEventHandler handler;
                MenuItemSelectedEventHandler value2;
                do
                {
                    // If another thread changes the field between this read and the
                    // CompareExchange, the exchange fails and the loop retries with the fresh
                    // value, so no subscription is lost.
                    handler = _onMenuItemSelected;
                    value2 = (MenuItemSelectedEventHandler)Delegate.Combine(handler, value);
                }
                while (handler != System.Threading.Interlocked.CompareExchange(ref _onMenuItemSelected, value2, handler));

            }
            remove
            {
                MenuItemSelectedEventHandler handler;
                MenuItemSelectedEventHandler value2;
                do
                {
                    // Delegate.Remove returns null when the last handler is removed, which leaves
                    // the field null again.
                    handler = _onMenuItemSelected;
                    value2 = (MenuItemSelectedEventHandler)Delegate.Remove(handler, value);
                }
                while (handler != System.Threading.Interlocked.CompareExchange(ref _onMenuItemSelected, value2, handler));
            }
        }
        #endregion
       

        #region C'dor

        /// <summary>
        /// Default c'dor
        /// </summary>
        public BaseConnection()
        {
           
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Creates and fills both groups in order. Each Initlialize method writes into the group
        /// field, so that group must be assigned before its method runs. Calling this again
        /// replaces both groups with new instances.
        /// </summary>
        public void InstalizeIcons()
        {
            _startGroup = new SideMenuGroup();
            // Binding to the ResourceManager with a property path looks the group caption up by
            // resource name. The name is returned by CommonStrings for the given number.
            _startGroup.MenuGroupTextBinding = new System.Windows.Data.Binding()
            {
                Source = CommonStrings.ResourceManager,
                Path = new System.Windows.PropertyPath(CommonStrings.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1322))
            };
            // Both groups start expanded, so all four elements are visible at once.
            _startGroup.IsExpanded = true;
            InitlializeStartGroup();
            _resultsGroup = new SideMenuGroup()
            {
                MenuGroupTextBinding = new System.Windows.Data.Binding()
                {
                    Source = CommonStrings.ResourceManager,
                    Path = new System.Windows.PropertyPath(CommonStrings.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1350))
                }
            };
            _resultsGroup.IsExpanded = true;
            InitlializeResultsGroup();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Adds the soil element and then the pile element. The click handlers use index 1 of this
        /// group to select the pile element.
        /// </summary>
        protected void InitlializeStartGroup()
        {
            // Soils Item
            SideMenuElement soilTabElement = new SideMenuElement(false);

            soilTabElement.IsCompleted = false;
            // The soil element is the only one created selected, which makes it the initial
            // choice.
            soilTabElement.IsSelected = true;
            soilTabElement.IsSubItem = false;
            soilTabElement.MenuElementTextBinding = new System.Windows.Data.Binding()
            {
                Source = CommonStrings.ResourceManager,
                Path = new System.Windows.PropertyPath(CommonStrings.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1382))
            };
            soilTabElement.MenuElementImageSource = CommonImagesSources.image_IcoSoil;
            // Wiring the click to SoilsTabEventHandler raises a Soils selection.
            soilTabElement.MenuElementClick = new System.Windows.Input.MouseButtonEventHandler(SoilsTabEventHandler);
            _startGroup.InsertMenuElement(soilTabElement);


            // Pile Item
            SideMenuElement pileTabElement = new SideMenuElement(false);

            pileTabElement.IsCompleted = false;
            pileTabElement.IsSelected = false;
            pileTabElement.IsSubItem = false;
            pileTabElement.MenuElementTextBinding = new System.Windows.Data.Binding()
            {
                Source = CommonStrings.ResourceManager,
                Path = new System.Windows.PropertyPath(CommonStrings.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1404))
            };
            pileTabElement.MenuElementImageSource = CommonImagesSources.image_IcoPile;
            pileTabElement.MenuElementClick = new System.Windows.Input.MouseButtonEventHandler(PileTabEventHandler);
            _startGroup.InsertMenuElement(pileTabElement);
        }

        /// <summary>
        /// Adds the results element and then the report element. ResultsTabEventHandler deselects
        /// index 0 and ReportTabEventHandler deselects index 1, which match this insertion order.
        /// </summary>
        protected void InitlializeResultsGroup()
        {
            _resultsGroup.InsertMenuElement(new SideMenuElement(false)
            {
                IsCompleted = false,
                IsSelected = false,
                IsSubItem = false,
                MenuElementImageSource = CommonImagesSources.image_IcoResult,
                MenuElementTextBinding = new System.Windows.Data.Binding()
                {
                    Source = CommonStrings.ResourceManager,
                    Path = new System.Windows.PropertyPath(CommonStrings.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1456))
                },
                MenuElementClick = new System.Windows.Input.MouseButtonEventHandler(ResultsTabEventHandler)
            });

            _resultsGroup.InsertMenuElement(new SideMenuElement(false)
            {
                IsCompleted = false,
                IsSelected = false,
                IsSubItem = false,
                MenuElementTextBinding = new System.Windows.Data.Binding()
                {
                    Source = CommonStrings.ResourceManager,
                    Path = new System.Windows.PropertyPath(CommonStrings.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1494))
                },
                MenuElementImageSource = CommonImagesSources.image_IconReport,
                MenuElementClick = new System.Windows.Input.MouseButtonEventHandler(ReportTabEventHandler)
            });
        }


        /// <summary>
        /// Raises a Piles selection; the sender and mouse args are ignored.
        /// </summary>
        public void PileTabEventHandler(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            _onMenuItemSelected(this, new SelectedMenuItemEventArgs(SelectionTypes.Piles));
        }

        public void SoilsTabEventHandler(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {            
            _onMenuItemSelected(this, new SelectedMenuItemEventArgs(SelectionTypes.Soils));
        }


        /// <summary>
        /// The sender must be a Label; any other sender type makes the cast null and the property
        /// access throw.
        /// </summary>
        public void ResultsTabEventHandler(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // The else branch runs both when the DataContext is not a TabViewModel and when
            // ResultsEnabled is false.
            if ((sender as Label).DataContext is TabViewModel && ((sender as Label).DataContext as TabViewModel).ResultsEnabled)
            {
                _onMenuItemSelected(this, new SelectedMenuItemEventArgs(SelectionTypes.Results));
            }
            else
            {
                // The modal warning blocks until the user closes it, and only then does the
                // fallback selection run.
                System.Windows.MessageBox.Show(Strings.BadData, Strings.Warning, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Exclamation);
                // Raises a Piles selection and then marks the pile element selected and the
                // results element unselected, so the side menu shows what was actually chosen.
                _onMenuItemSelected.Invoke(this, new SelectedMenuItemEventArgs(SelectionTypes.Piles));
                (StartGroup.GetElementFromIndex(1) as SideMenuElement).IsSelected = true;
                (ResultsGroup.GetElementFromIndex(0) as SideMenuElement).IsSelected = false;
            }
        }

        /// <summary>
        /// Same gate as the results handler, but a failure deselects the report element at index 1
        /// instead of index 0.
        /// </summary>
        public void ReportTabEventHandler(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if ((sender as Label).DataContext is TabViewModel && ((sender as Label).DataContext as TabViewModel).ResultsEnabled)
            {
                _onMenuItemSelected(this, new SelectedMenuItemEventArgs(SelectionTypes.Report));
            }
            else
            {
                System.Windows.MessageBox.Show(Strings.BadData, Strings.Warning, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Exclamation);
                // Falls back to Piles exactly as the results handler does.
                _onMenuItemSelected(this, new SelectedMenuItemEventArgs(SelectionTypes.Piles));
                (StartGroup.GetElementFromIndex(1) as SideMenuElement).IsSelected = true;
                (ResultsGroup.GetElementFromIndex(1) as SideMenuElement).IsSelected = false;
            }
        }

        /// <summary>
        /// Raises an Empty selection. None of the elements built here uses this handler.
        /// </summary>
        public void EmptyTabEventHandler(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            _onMenuItemSelected(this, new SelectedMenuItemEventArgs(SelectionTypes.Empty));
        }
        #endregion
    }
}
