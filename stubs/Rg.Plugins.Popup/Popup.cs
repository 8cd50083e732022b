// Stand-in for Rg.Plugins.Popup: popup pages shown above the application's pages, the popup stack of the
// running application, and the scale animation the popups declare (kept, not played: nothing is drawn).
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Animations;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;

namespace Rg.Plugins.Popup.Pages
{
    public class PopupPage : ContentPage
    {
        public ScaleAnimation Animation { get; set; }

        /// <summary>
        /// Always true in this stub. In Rg.Plugins.Popup, the default returns the page's
        /// CloseWhenBackgroundIsClicked setting, which this stub lacks.
        /// </summary>
        protected virtual bool OnBackgroundClicked() => true;

        /// <summary>A tap outside the popup's content: the popup closes when OnBackgroundClicked says so.</summary>
        public async Task SendBackgroundClick()
        {
            if (OnBackgroundClicked() && Services.PopupNavigation.Instance.PopupStack.Contains(this))
                await Services.PopupNavigation.Instance.RemovePageAsync(this);
        }
    }
}

namespace Rg.Plugins.Popup.Enums
{
    public enum MoveAnimationOptions { Center }
}

namespace Rg.Plugins.Popup.Animations
{
    public class ScaleAnimation
    {
        public uint DurationIn { get; set; }
        public uint DurationOut { get; set; }
        public Easing EasingIn { get; set; }
        public Easing EasingOut { get; set; }
        public bool HasBackgroundAnimation { get; set; }
        public Enums.MoveAnimationOptions PositionIn { get; set; }
        public Enums.MoveAnimationOptions PositionOut { get; set; }
        public double ScaleIn { get; set; }
        public double ScaleOut { get; set; }
    }
}

namespace Rg.Plugins.Popup.Services
{
    public interface IPopupNavigation
    {
        IReadOnlyList<PopupPage> PopupStack { get; }
        Task PushAsync(PopupPage page);
        Task RemovePageAsync(PopupPage page);
    }

    public static class PopupNavigation
    {
        public static IPopupNavigation Instance { get; } = new PopupNavigationImplementation();

        private sealed class PopupNavigationImplementation : IPopupNavigation
        {
            // Each application (window) has its own popups.
            private readonly ConditionalWeakTable<Application, List<PopupPage>> stacks = new ConditionalWeakTable<Application, List<PopupPage>>();

            private List<PopupPage> Stack => stacks.GetOrCreateValue(Application.Current);

            public IReadOnlyList<PopupPage> PopupStack => Stack;

            public async Task PushAsync(PopupPage page)
            {
                Stack.Add(page);
                page.Parent = Application.Current;
                page.SendAppearing();
                await Task.Yield();
                page.Layout(Application.Current.MainPage.Bounds);
            }

            public Task RemovePageAsync(PopupPage page)
            {
                // A page that is not on the stack is ignored here, while the library throws
                // InvalidOperationException for it.
                Stack.Remove(page);
                page.SendDisappearing();
                return Task.CompletedTask;
            }
        }
    }
}
