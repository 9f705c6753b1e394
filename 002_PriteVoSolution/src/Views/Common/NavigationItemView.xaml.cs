/*
 * Backs a tappable navigation row with bindable properties whose values are mirrored into plain
 * fields. When a binding assigns a value, that property's propertyChanging callback copies it into
 * the matching CLR property, whose setter stores it and raises PropertyChanged under the same
 * name. The XAML binds its image, label and tap recognizer to those CLR properties on this same
 * element, so that notification is what refreshes them. For example, binding Text to "Settings"
 * stores "Settings" in _text, and the label then reads it.
 */
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PriteVo.Solution.Views.Common
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NavigationItemView : Grid
    {
        private string _commandParameter;
        /// <summary>
        /// The getter reads the field rather than GetValue, and the setter does not call SetValue,
        /// so assigning this in code updates the row's display but not the bindable property's
        /// stored value.
        /// </summary>
        public string CommandParameter
        {
            get
            {
                return _commandParameter;
            }
            set
            {
                _commandParameter = value;
                OnPropertyChanged("CommandParameter");
            }
        }
        /// <summary>
        /// propertyChanging passes the incoming value before it is stored, and the callback
        /// forwards it to the CLR setter, which raises the notification the XAML listens for.
        /// </summary>
        public static readonly BindableProperty CommandParameterProperty = BindableProperty.Create(
            "CommandParameter",
            typeof(string),
            typeof(NavigationItemView),
            string.Empty,
            BindingMode.TwoWay,
            propertyChanging: (bindable, oldValue, newValue) =>
            {
                var control = (NavigationItemView)bindable;
                control.CommandParameter = (string)newValue;
            });

        private string _icon;

        public string Icon
        {
            get
            {
                return _icon;
            }
            set
            {
                _icon = value;
                OnPropertyChanged("Icon");
            }
        }
        public static readonly BindableProperty IconProperty = BindableProperty.Create(
            "Icon",
            typeof(string),
            typeof(NavigationItemView),
            string.Empty,
            BindingMode.TwoWay,
            propertyChanging: (bindable, oldValue, newValue) =>
            {
                var control = (NavigationItemView)bindable;
                control.Icon = (string)newValue;
            });

        private string _text;
        public string Text
        {
            get
            {
                return _text;
            }
            set
            {
                _text = value;
                OnPropertyChanged("Text");
            }
        }
        public static readonly BindableProperty TextProperty = BindableProperty.Create(
            "Text",
            typeof(string),
            typeof(NavigationItemView),
            string.Empty,
            BindingMode.TwoWay,
            propertyChanging: (bindable, oldValue, newValue) =>
            {
                var control = (NavigationItemView)bindable;
                control.Text = (string)newValue;
            });

        private ICommand _command;

        public ICommand Command
        {
            get
            {
                return _command;
            }
            set
            {
                _command = value;
                OnPropertyChanged("Command");
            }
        }
        /// <summary>
        /// The tap recognizer hands CommandParameter to this command when the grid is tapped.
        /// </summary>
        public static readonly BindableProperty CommandProperty = BindableProperty.Create(
            "Command",
            typeof(ICommand),
            typeof(NavigationItemView),
            null,
            BindingMode.TwoWay,
            propertyChanging: (bindable, oldValue, newValue) =>
            {
                var control = (NavigationItemView)bindable;
                control.Command = (ICommand)newValue;
            });

        public NavigationItemView()
        {
            // Builds the grid from XAML, including the x:Reference bindings, so it must run before
            // the row can show anything.
            InitializeComponent();
        }
    }
}
