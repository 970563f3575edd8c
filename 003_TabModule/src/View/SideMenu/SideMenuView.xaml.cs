/*
 * Shows one of four page controls in a host panel, chosen from a side menu, and keeps a collection
 * view and an index pointing at the shown page. The constructor builds the menu from a
 * BaseConnection and subscribes to its selection event. It then creates the four pages and the
 * collection view that the selection handler reads when an item is picked. The current view model
 * is stored in the DataContext.
 */
namespace TabModule.View.SideMenu
{
    using BIMCommonUtils.SideMenu;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Input;
    using TabModule.View.SideMenu.Enums;
    using TabModule.ViewModel;

    public partial class SideMenuView : UserControl, ITabView
    {
        private PilesControl pilesControlHost;
        private ResultsControl resultsControlHost;
        private ReportControl reportControlHost;
        private SoilsControl soilsControlHost;

        /// <summary>
        /// Position of the shown page in tabControlItems: Piles 0, Soils 1, Results 2, Report 3.
        /// </summary>
        private int tabControlIndex;
        private ICollectionView tabControlItems;

        public SideMenuView()
        {
            List<UserControl> items;
            this.InitializeComponent();
            BIMCommonUtils.Resources.CultureInfoResourceManager.CultureInfoChanged += new EventHandler(this.culture_SelectedGlobalizationFileChanged);
            BaseConnection connection = new BaseConnection();
            connection.InstalizeIcons();
            this.InitializeMenu(connection);
            // Clearing the panel first leaves exactly one page shown. A selection matching no case
            // leaves the panel empty. MoveCurrentTo keeps the collection view's current item equal
            // to the page just added.
            connection.OnMenuItemSelected += delegate(object s, SelectedMenuItemEventArgs e)
            {
                this.MainControler.Children.Clear();
                // The cursor is captured here and put back after the switch.
                Cursor cursor = base.Cursor;
                switch (e.CurrentSelection)
                {
                    case SelectionTypes.Soils:
                        this.tabControlIndex = 1;
                        this.MainControler.Children.Add(this.soilsControlHost);
                        this.tabControlItems.MoveCurrentTo(this.soilsControlHost);
                        break;

                    case SelectionTypes.Results:
                        this.MainControler.Children.Add(this.resultsControlHost);
                        this.tabControlItems.MoveCurrentTo(this.resultsControlHost);
                        this.tabControlIndex = 2;
                        break;

                    case SelectionTypes.Report:
                        this.MainControler.Children.Add(this.reportControlHost);
                        this.tabControlItems.MoveCurrentTo(this.reportControlHost);
                        this.tabControlIndex = 3;
                        break;

                    case SelectionTypes.Piles:
                        this.MainControler.Children.Add(this.pilesControlHost);
                        this.tabControlItems.MoveCurrentTo(this.pilesControlHost);
                        this.tabControlIndex = 0;
                        break;
                }
                base.Cursor = cursor;
            };
            this.pilesControlHost = new PilesControl();
            this.soilsControlHost = new SoilsControl();
            this.resultsControlHost = new ResultsControl();
            this.reportControlHost = new ReportControl();
            // The list order sets each page's position in the collection view, and the handler's
            // index values follow that order.
            items = new List<UserControl>();
            items.Add(this.pilesControlHost);
            items.Add(this.soilsControlHost);
            items.Add(this.resultsControlHost);
            items.Add(this.reportControlHost);
            this.tabControlItems = new CollectionView(items);
            // Soils is the page shown before any menu selection arrives.
            this.MainControler.Children.Add(this.soilsControlHost);

            // The menu title is bound to the MenuTitle property, with the resource manager as the
            // binding source.
            this.sideMenu1.MenuTitleTextBinding = new System.Windows.Data.Binding("MenuTitle")
            {
                Source = TabModule.Resource.CommonStrings.ResourceManager
            };
        }

        private void culture_SelectedGlobalizationFileChanged(object sender, EventArgs e)
        {
        }

        private void InitializeMenu(BaseConnection connection)
        {
            // Clearing first means a repeated call replaces the groups instead of adding
            // duplicates. The start group is inserted before the results group.
            this.sideMenu1.ClearMenu();
            this.sideMenu1.InsertMenuGroup(connection.StartGroup);
            this.sideMenu1.InsertMenuGroup(connection.ResultsGroup);
        }

        public ITabViewModel CurrentViewModel
        {
            get
            {
                // Gives null when the DataContext is unset or is not an ITabViewModel.
                return (this.DataContext as ITabViewModel);
            }
            set
            {
                this.DataContext = value;
            }
        }

        public int TabControlIndex { get => tabControlIndex; set => tabControlIndex = value; }
        public System.ComponentModel.ICollectionView TabControlItems { get => tabControlItems; set => tabControlItems = value; }

        public void RefreshItems()
        {
        }
    }
}
