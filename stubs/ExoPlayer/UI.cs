// Stand-in for the Com.Google.Android.Exoplayer2.UI views (Xamarin ExoPlayer 2.11 bindings). A
// PlayerView holds an overlay frame and, where the app has a layout named exo_player_control_view
// (ExoPlayer's way to replace its controls), a PlayerControlView (id exo_controller) inflated from
// it; a PlayerControlView written inside the PlayerView in a layout serves as well. The controls
// start hidden; ShowController/HideController show and hide them and tell the visibility listener.
// The exo_play and exo_pause buttons play and pause the player, and show as ExoPlayer shows them.
// Nothing is drawn.
using System.Linq;
using Android.Content;
using Android.Views;
using Android.Widget;
using AndroidX.Leanback.Widget;
using Com.Google.Android.Exoplayer2.Source.Ads;

namespace Com.Google.Android.Exoplayer2.UI
{
    public partial class PlayerView : FrameLayout, IAdsLoaderAdViewProvider
    {
        private IPlayer player;
        private bool useController = true;
        private PlayerControlView.IVisibilityListener visibilityListener;

        public PlayerView(Context context) : base(context)
        {
            OverlayFrameLayout = new FrameLayout(context);
            var overlayId = AppResource.Id("exo_overlay");
            if (overlayId != 0)
                OverlayFrameLayout.Id = overlayId;
            AddView(OverlayFrameLayout);
            // ExoPlayer builds the controls from its own default layout when the app has none;
            // this stub then makes no controls at all.
            if (AppResource.Find("Layout", "exo_player_control_view") == 0)
                return;
            var controller = new PlayerControlView(context);
            var controllerId = AppResource.Id("exo_controller");
            if (controllerId != 0)
                controller.Id = controllerId;
            AddView(controller);
        }

        public FrameLayout OverlayFrameLayout { get; }

        public ViewGroup AdViewGroup => OverlayFrameLayout;

        private PlayerControlView Controller => PlayerControlView.FindIn(this);

        public IPlayer Player
        {
            get => player;
            set
            {
                player = value;
                if (Controller != null)
                    Controller.Player = useController ? value : null;
            }
        }

        public bool UseController
        {
            get => useController;
            set
            {
                useController = value;
                if (Controller == null)
                    return;
                if (!value)
                    Controller.Hide();
                Controller.Player = value ? player : null;
            }
        }

        public bool IsControllerVisible => Controller?.Visibility == ViewStates.Visible;

        public void ShowController()
        {
            if (useController)
                Controller?.Show(visibilityListener);
        }

        public void HideController() => Controller?.Hide(visibilityListener);

        public void SetControllerVisibilityListener(PlayerControlView.IVisibilityListener listener) => visibilityListener = listener;

        public View[] GetAdOverlayViews() => new View[] { OverlayFrameLayout, Controller }.Where(v => v != null).ToArray();
    }

    public partial class PlayerControlView : FrameLayout
    {
        private readonly Listener listener;
        private IPlayer player;

        public PlayerControlView(Context context) : base(context)
        {
            listener = new Listener(this);
            Visibility = ViewStates.Gone;
            var layout = AppResource.Find("Layout", "exo_player_control_view");
            if (layout != 0)
                LayoutInflater.From(context).Inflate(layout, this, true);
        }

        internal static PlayerControlView FindIn(View view) =>
            view as PlayerControlView ?? (view as ViewGroup)?.Children.Select(FindIn).FirstOrDefault(c => c != null);

        internal IPlayer Player
        {
            get => player;
            set
            {
                player?.RemoveListener(listener);
                player = value;
                player?.AddListener(listener);
                foreach (var button in new[] { Button("exo_play"), Button("exo_pause") })
                    button?.SetOnClickListener(listener);
                UpdatePlayPause();
            }
        }

        internal void Show(IVisibilityListener visibilityListener)
        {
            if (Visibility == ViewStates.Visible)
                return;
            Visibility = ViewStates.Visible;
            visibilityListener?.OnVisibilityChange((int)ViewStates.Visible);
        }

        internal void Hide(IVisibilityListener visibilityListener = null)
        {
            if (Visibility != ViewStates.Visible)
                return;
            Visibility = ViewStates.Gone;
            visibilityListener?.OnVisibilityChange((int)ViewStates.Gone);
        }

        private View Button(string idName)
        {
            var id = AppResource.Id(idName);
            return id == 0 ? null : FindViewById(id);
        }

        /// <summary>Pause shows while the player is set to play and has media; else play shows.</summary>
        private void UpdatePlayPause()
        {
            var playing = player != null && player.PlayWhenReady && player.PlaybackState != IPlayer.StateIdle && player.PlaybackState != IPlayer.StateEnded;
            if (Button("exo_play") is View play)
                play.Visibility = playing ? ViewStates.Gone : ViewStates.Visible;
            if (Button("exo_pause") is View pause)
                pause.Visibility = playing ? ViewStates.Visible : ViewStates.Gone;
        }

        public partial interface IVisibilityListener
        {
            void OnVisibilityChange(int visibility);
        }

        private sealed class Listener : Java.Lang.Object, IPlayerEventListener, IOnClickListener
        {
            private readonly PlayerControlView view;

            internal Listener(PlayerControlView view) { this.view = view; }

            public void OnPlayerStateChanged(bool playWhenReady, int playbackState) => view.UpdatePlayPause();

            public void OnClick(View v)
            {
                if (view.player != null)
                    view.player.PlayWhenReady = v == view.Button("exo_play");
            }
        }
    }

    public partial class DefaultTimeBar : View
    {
        public DefaultTimeBar(Context context) : base(context) { }
    }
}
