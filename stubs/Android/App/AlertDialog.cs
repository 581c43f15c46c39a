// Stand-in for Android.App.AlertDialog and its Builder (Mono.Android): a shown dialog is printed to
// standard output and kept as the last dialog shown, so the host can report and click it.
using System;
using Android.Content;

namespace Android.App
{
    public partial class Dialog : Java.Lang.Object
    {
        public bool IsShowing { get; protected set; }

        public virtual void Show() => IsShowing = true;

        public virtual void Hide() => IsShowing = false;

        public virtual void Dismiss() => IsShowing = false;
    }

    public partial class AlertDialog : Dialog
    {
        public static AlertDialog Last { get; private set; }

        public string Title { get; private set; }
        public string Message { get; private set; }
        public bool Cancelable { get; private set; } = true;
        public string PositiveText { get; private set; }
        private EventHandler<DialogClickEventArgs> positive;

        public override void Show()
        {
            base.Show();
            Last = this;
            Console.WriteLine("[dialog] " + Title + ": " + Message + (PositiveText != null ? " [" + PositiveText + "]" : ""));
        }

        /// <summary>Presses the positive button, as a user would.</summary>
        public void ClickPositive()
        {
            // -1 is Android's DialogInterface.ButtonPositive value.
            positive?.Invoke(this, new DialogClickEventArgs(-1));
            Dismiss();
        }

        public partial class Builder
        {
            private readonly AlertDialog dialog = new AlertDialog();

            public Builder(Context context) { }

            public Builder SetTitle(string title) { dialog.Title = title; return this; }

            public Builder SetMessage(string message) { dialog.Message = message; return this; }

            public Builder SetCancelable(bool cancelable) { dialog.Cancelable = cancelable; return this; }

            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler)
            {
                dialog.PositiveText = text;
                dialog.positive = handler;
                return this;
            }

            /// <summary>
            /// Every call returns this builder's one dialog; Android's Builder creates a new dialog
            /// on each call.
            /// </summary>
            public AlertDialog Create() => dialog;

            public AlertDialog Show()
            {
                dialog.Show();
                return dialog;
            }
        }
    }
}

namespace Android.Content
{
    public partial class DialogClickEventArgs : EventArgs
    {
        public DialogClickEventArgs(int which) { Which = which; }

        public int Which { get; }
    }
}
