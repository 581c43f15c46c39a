using System;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using PlayTubeTv.Helpers.Utils;

namespace PlayTubeTv.Library.Anjo.SuperTextLibrary
{
    /// <summary>
    /// "Read more" for a TextView: a text longer than the set length is cut and followed by the
    /// more label; a click on the view shows the whole text followed by the less label, and the
    /// next click folds it again. Labels are set as plain text after the text.
    /// </summary>
    public class StReadMoreOption
    {
        /// <summary>The length is counted in characters.</summary>
        public const int TypeCharacter = 1;

        private readonly int TextLength;
        private readonly string MoreLabel;
        private readonly string LessLabel;

        private StReadMoreOption(Builder builder)
        {
            TextLength = builder.Length;
            MoreLabel = builder.More;
            LessLabel = builder.Less;
        }

        public void AddReadMoreTo(TextView textView, Java.Lang.ICharSequence text)
        {
            try
            {
                var fullText = text?.ToString() ?? "";
                if (fullText.Length <= TextLength)
                {
                    textView.Text = fullText;
                    textView.SetOnClickListener(null);
                    return;
                }

                var foldedText = fullText.Substring(0, TextLength) + "... " + MoreLabel;
                textView.Text = foldedText;
                // One listener per view, so a second call (new details) replaces the first.
                textView.SetOnClickListener(new ReadMoreClickListener(foldedText, fullText + " " + LessLabel));
            }
            catch (Exception e)
            {
                Methods.DisplayReportResultTrack(e);
            }
        }

        private class ReadMoreClickListener : Java.Lang.Object, View.IOnClickListener
        {
            private readonly string FoldedText;
            private readonly string UnfoldedText;

            public ReadMoreClickListener(string foldedText, string unfoldedText)
            {
                FoldedText = foldedText;
                UnfoldedText = unfoldedText;
            }

            public void OnClick(View v)
            {
                try
                {
                    if (v is TextView textView)
                        textView.Text = textView.Text == FoldedText ? UnfoldedText : FoldedText;
                }
                catch (Exception e)
                {
                    Methods.DisplayReportResultTrack(e);
                }
            }
        }

        public class Builder
        {
            internal int Length;
            internal string More;
            internal string Less;

            /// <summary>Folds texts longer than length; type says how it counts (TypeCharacter).</summary>
            public Builder TextLength(int length, int type)
            {
                Length = length;
                return this;
            }

            public Builder MoreLabel(string moreLabel)
            {
                More = moreLabel;
                return this;
            }

            public Builder LessLabel(string lessLabel)
            {
                Less = lessLabel;
                return this;
            }

            // The labels' colour and underline style them where the text is drawn with spans; the
            // labels are plain text here, so there is nothing to style.
            public Builder MoreLabelColor(Color moreLabelColor) => this;

            public Builder LessLabelColor(Color lessLabelColor) => this;

            public Builder LabelUnderLine(bool labelUnderLine) => this;

            public StReadMoreOption Build()
            {
                return new StReadMoreOption(this);
            }
        }
    }
}
