/*
 * Bootstraps the phone application: the constructor hooks the unhandled-exception handler, loads
 * the XAML-declared part, then builds the root frame, which becomes the visible root only after
 * its first navigation. One MainViewModel is shared through a static property and created on first
 * access; on reactivation its data is loaded if not already loaded. With a debugger attached, a
 * frame-rate counter is shown, auto-lock is turned off, and navigation failures or unhandled
 * exceptions break into the debugger.
 */
using System.Diagnostics;
using System.Resources;
using System.Windows;
using System.Windows.Markup;
using System.Windows.Navigation;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;

namespace RenriRen
{
	public partial class App : Application
	{
		/// <summary>
		/// 提供对电话应用程序的根框架的轻松访问。
		/// </summary>
		/// <returns>电话应用程序的根框架。</returns>
		public PhoneApplicationFrame RootFrame { get; private set; }

		/// <summary>
		/// 构造函数
		/// </summary>
		public App()
		{
			// 未处理异常的全局处理程序。
			UnhandledException += Application_UnhandledException;

			// 标准 Silverlight 初始化
			InitializeComponent();

			// 特定于电话的初始化
			InitializePhoneApplication();

            // 调试时显示帧速率计数器
            if (Debugger.IsAttached)
            {
                Application.Current.Host.Settings.EnableFrameRateCounter = true; //开启来显示FPS
            }

            // Screen auto-lock is suppressed only while debugging; a normal run keeps the
            // platform's default idle detection.
            if (Debugger.IsAttached)
            {
                // 调试时禁用用户空闲检测，避免屏幕自动锁定
                PhoneApplicationService.Current.UserIdleDetectionMode = IdleDetectionMode.Disabled;
            }

		}

		// 全局共享的 ViewModel 对象，首次访问时创建
		private static MainViewModel viewModel = null;
		/// <summary>
		/// The null check creates the instance on first access and returns that same object on
		/// every later call, so callers never see null.
		/// </summary>
		public static MainViewModel ViewModel
		{
			get
			{
				if (viewModel == null)
					viewModel = new MainViewModel();
				return viewModel;
			}
		}

		// 应用程序启动时执行的代码
		private void Application_Launching(object sender, LaunchingEventArgs e)
		{
			
		}

		// 在应用程序激活(将其切换到前台)时执行的代码
		// 此代码将不会在首次启动应用程序时执行
		private void Application_Activated(object sender, ActivatedEventArgs e)
		{
            // The IsDataLoaded check stops an already populated view model from being loaded again
            // when the app returns to the foreground.
            if (!ViewModel.IsDataLoaded)
            {
                // 加载本地设置( 主要加载的是 SamplingSetting ，变量相关 )
                ViewModel.LoadData();
            }
		}

		// 在应用程序停用(发送到后台)时执行的代码
		// 此代码将不会在应用程序关闭时执行
		private void Application_Deactivated(object sender, DeactivatedEventArgs e)
		{
		}

		// 在应用程序关闭(例如，用户点击“后退”)时执行的代码
		// 此代码将不会在应用程序停用时执行
        private void Application_Closing(object sender, ClosingEventArgs e)
		{
		}

		#region 手机应用程序初始化

		// 避免双重初始化
		private bool phoneApplicationInitialized = false;

		// 请勿向此方法添加任何其他代码
		private void InitializePhoneApplication()
		{
			if (phoneApplicationInitialized)
				return;
            RootFrame = new PhoneApplicationFrame();
			// The frame is created here but not yet shown; assigning RootVisual waits for the
			// first Navigated event, so the frame becomes visible only after a page has been
			// navigated to.
			RootFrame.Navigated += CompleteInitializePhoneApplication;

            RootFrame.NavigationFailed += RootFrame_NavigationFailed;
			phoneApplicationInitialized = true;
		}

		// 请勿向此方法添加任何其他代码
		private void CompleteInitializePhoneApplication(object sender, NavigationEventArgs e)
		{
			// The handler unsubscribes itself below, so RootVisual is assigned on the first
			// navigation only.
			if (RootVisual != RootFrame)
				RootVisual = RootFrame;

			// 除去此处理程序，因为它不再是必需的
			RootFrame.Navigated -= CompleteInitializePhoneApplication;
		}

        // 导航到挂起的页面失败时执行的代码
        void RootFrame_NavigationFailed(object sender, System.Windows.Navigation.NavigationFailedEventArgs e)
        {
            if (Debugger.IsAttached)
            {
                // 导航已失败；中断到调试程序
                Debugger.Break();
            }
        }

		#endregion

        // 出现未处理的异常时执行的代码
        private void Application_UnhandledException(object sender, ApplicationUnhandledExceptionEventArgs e)
        {
            // e.Handled is never set here, so the exception keeps its default unhandled outcome
            // whether or not a debugger is attached.
            if (Debugger.IsAttached)
            {
                // 出现未处理的异常；中断到调试程序
                Debugger.Break();
            }
        }
	}
}
