/*
 * Entry subclass with no behaviour of its own, usable as a distinct type.
 */
using Xamarin.Forms;

namespace PriteVo.Solution.Views.Common
{
    public class CustomEntry : Entry
    {
        public CustomEntry() { }
    }
}
