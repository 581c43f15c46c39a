namespace PlayTubeTv.Widget
{
    /// <summary>
    /// Told by the side menu when it opens or closes and which section the user chose (Search, Home,
    /// Trending, Movies, Subscriptions, Library, Help, Logout).
    /// </summary>
    public interface INavigationListener
    {
        void OnStateChanged(bool expanded, string lastSelected);

        void SwitchFragment(string name);
    }

    /// <summary>
    /// Opens or closes the side menu from a section's content.
    /// </summary>
    public interface INavigationMenuCallback
    {
        void NavMenuToggle(bool expanded);
    }
}
