/*
 * Label subclass that adds a bindable JustifyText flag: the static BindableProperty holds the
 * value, and the CLR property wraps it.
 */
using Xamarin.Forms;

namespace PriteVo.Solution.Views.Common
{
    public class ExtendedLabel : Label
    {
        /// <summary>
        /// Defaults to false, and binds one-way unless set otherwise, so changes flow from the
        /// source to the label but not back.
        /// </summary>
        public static readonly BindableProperty JustifyTextProperty =
            BindableProperty.Create(propertyName: "JustifyText",
                returnType: typeof(bool),
                declaringType: typeof(ExtendedLabel),
                defaultValue: false,
                defaultBindingMode: BindingMode.OneWay);

        public bool JustifyText
        {
            get { return (bool)GetValue(ExtendedLabel.JustifyTextProperty); }
            set { SetValue(ExtendedLabel.JustifyTextProperty, value); }
        }
    }
}
