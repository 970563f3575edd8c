/*
 * Event data that carries which side-menu selection was made, fixed when the object is built and
 * exposed read-only.
 */
using global::TabModule.View.SideMenu.Enums;
using System;

namespace TabModule.View.SideMenu
{
    /// <summary>
    /// Eventos para el menú de selección de elementos
    /// </summary>
    public class SelectedMenuItemEventArgs : EventArgs
    {
        private SelectionTypes currentSelection;

        public SelectionTypes CurrentSelection
        {
            get
            {
                return currentSelection;
            }
        }

        /// <summary>
        /// Leaves CurrentSelection at the default SelectionTypes value, which is zero.
        /// </summary>
        public SelectedMenuItemEventArgs()
        {
        }

        public SelectedMenuItemEventArgs(SelectionTypes selecionType)
        {
            currentSelection = selecionType;
        }
    }
}
