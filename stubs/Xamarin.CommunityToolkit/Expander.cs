// Stand-in for Xamarin.CommunityToolkit's Expander (the package is not served): a header that,
// when tapped, shows or hides the content and raises Tapped.
using System;
using Xamarin.Forms;

namespace Xamarin.CommunityToolkit.UI.Views
{
    [ContentProperty(nameof(Content))]
    public class Expander : StackLayout
    {
        private View _header, _content;
        private bool _isExpanded;

        public event EventHandler Tapped;

        public View Header
        {
            get => _header;
            set
            {
                _header = value;
                var tap = new TapGestureRecognizer();
                tap.Tapped += (s, e) => { IsExpanded = !IsExpanded; Tapped?.Invoke(this, EventArgs.Empty); };
                value.GestureRecognizers.Add(tap);
                Children.Insert(0, value);
            }
        }

        public View Content
        {
            get => _content;
            set
            {
                _content = value;
                value.IsVisible = _isExpanded;
                Children.Add(value);
            }
        }

        public bool IsExpanded
        {
            get => _isExpanded;
            // Here the content shows or hides at once, while the toolkit's Expander animates the
            // change.
            set { _isExpanded = value; if (_content != null) _content.IsVisible = value; }
        }
    }
}
