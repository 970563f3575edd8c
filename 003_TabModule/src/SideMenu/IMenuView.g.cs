namespace TabModule.SideMenu
{
    #pragma warning disable 1591

    public class IMenuView
    {
        public IMenuView()
        {
        }
    }
}
#pragma warning restore 1591
