// Stand-in for Xamarin.Forms 5: pages, their life cycle, modal navigation, alerts (answered by the
// platform through MessagingCenter) and the application.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms
{
    public interface INavigation
    {
        IReadOnlyList<Page> ModalStack { get; }
        Task PushModalAsync(Page page);
        Task<Page> PopModalAsync();
    }

    public class Page : VisualElement
    {
        public const string AlertSignalName = "Xamarin.SendAlert";

        public static readonly BindableProperty TitleProperty = BindableProperty.Create(nameof(Title), typeof(string), typeof(Page));

        public string Title { get => (string)GetValue(TitleProperty); set => SetValue(TitleProperty, value); }

        public ObservableCollection<Element> InternalChildren { get; } = new ObservableCollection<Element>();

        internal override IReadOnlyList<Element> LogicalChildrenInternal => InternalChildren;

        public INavigation Navigation => Application.Current.Navigation;

        public void SendAppearing() => OnAppearing();

        public void SendDisappearing() => OnDisappearing();

        public bool SendBackButtonPressed() => OnBackButtonPressed();

        public void ForceLayout() => Layout(Bounds);

        protected virtual void OnAppearing() { }
        protected virtual void OnDisappearing() { }
        protected virtual bool OnBackButtonPressed() => false;

        public Task DisplayAlert(string title, string message, string cancel) => DisplayAlert(title, message, null, cancel);

        public Task<bool> DisplayAlert(string title, string message, string accept, string cancel)
        {
            var arguments = new AlertArguments(title, message, accept, cancel);
            MessagingCenter.Send(this, AlertSignalName, arguments);
            return arguments.Result.Task;
        }
    }

    [ContentProperty(nameof(Content))]
    public class ContentPage : Page
    {
        public static readonly BindableProperty ContentProperty = BindableProperty.Create(nameof(Content), typeof(View), typeof(ContentPage),
            propertyChanged: (b, o, n) =>
            {
                var page = (ContentPage)b;
                page.InternalChildren.Clear();
                if (n != null)
                    page.InternalChildren.Add((View)n);
                page.Adopt((View)n);
            });

        public View Content { get => (View)GetValue(ContentProperty); set => SetValue(ContentProperty, value); }

        internal override void LayoutChildren(double width, double height) => Content?.Layout(new Rectangle(0, 0, width, height));
    }

    public class NavigationPage : Page
    {
        public static readonly BindableProperty HasNavigationBarProperty = BindableProperty.CreateAttached("HasNavigationBar", typeof(bool), typeof(NavigationPage), true);
    }

    public class Application : Element
    {
        public Application()
        {
            Current = this;
            Navigation = new NavigationProxy();
        }

        public static Application Current { get; set; }

        public ResourceDictionary Resources { get; set; } = new ResourceDictionary();

        private Page mainPage;

        public Page MainPage
        {
            get => mainPage;
            set
            {
                mainPage = value;
                Adopt(value);
            }
        }

        internal INavigation Navigation { get; }

        private sealed class NavigationProxy : INavigation
        {
            private readonly List<Page> modalStack = new List<Page>();

            public IReadOnlyList<Page> ModalStack => modalStack;

            private static Page Top(List<Page> stack) => stack.LastOrDefault() ?? Current.MainPage;

            public Task PushModalAsync(Page page)
            {
                var below = Top(modalStack);
                modalStack.Add(page);
                below?.SendDisappearing();
                page.Layout(Current.MainPage.Bounds);
                page.SendAppearing();
                // The returned task is already complete, and the page is laid out to the main
                // page's bounds right here; Xamarin.Forms completes the task only after the
                // platform has shown the page.
                return Task.CompletedTask;
            }

            public Task<Page> PopModalAsync()
            {
                var page = modalStack[modalStack.Count - 1];
                modalStack.RemoveAt(modalStack.Count - 1);
                page.SendDisappearing();
                Top(modalStack)?.SendAppearing();
                return Task.FromResult(page);
            }
        }
    }
}

namespace Xamarin.Forms.Internals
{
    public class AlertArguments
    {
        public AlertArguments(string title, string message, string accept, string cancel)
        {
            Title = title;
            Message = message;
            Accept = accept;
            Cancel = cancel;
        }

        public string Title { get; }
        public string Message { get; }
        public string Accept { get; }
        public string Cancel { get; }
        public TaskCompletionSource<bool> Result { get; } = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);

        public void SetResult(bool result) => Result.TrySetResult(result);
    }
}

namespace Xamarin.Forms
{
    public static class MessagingCenter
    {
        private static readonly List<(string Message, Delegate Callback)> subscriptions = new List<(string, Delegate)>();

        /// <summary>
        /// The subscriber argument is ignored here, and each callback is held for the rest of the
        /// process with no way to unsubscribe; Xamarin.Forms keys every subscription by its
        /// subscriber and offers Unsubscribe.
        /// </summary>
        public static void Subscribe<TSender, TArgs>(object subscriber, string message, Action<TSender, TArgs> callback) =>
            subscriptions.Add((message, callback));

        public static void Send<TSender, TArgs>(TSender sender, string message, TArgs args)
        {
            foreach (var (_, callback) in subscriptions.Where(s => s.Message == message).ToList())
                if (callback is Action<TSender, TArgs> action)
                    action(sender, args);
        }
    }
}
