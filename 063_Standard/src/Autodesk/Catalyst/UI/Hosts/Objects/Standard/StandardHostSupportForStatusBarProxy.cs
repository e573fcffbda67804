using Autodesk.Catalyst.Components.Interfaces.Controls.Objects;
using Autodesk.Catalyst.Components.Interfaces.Controls.Support;
using Autodesk.Windows;
using Autodesk.Windows.ToolBars;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Autodesk.Catalyst.UI.Hosts.Objects.Standard
{
	/// <summary>
	/// The host's status bar: its text first, then the middle items (such as breadcrumbs), then the
	/// right items (such as toggle buttons). It owns the progress bar shown in it, and is the main
	/// frame's support for the status bar and progress bar objects.
	/// </summary>
	public class StandardHostSupportForStatusBarProxy : ISupportForStatusBar, IDisposable
	{
		private unsafe CStandardHostStatusBar* mpStatusBar;

		private StatusBarSource mStatusBarSource = new StatusBarSource();

		private RibbonLabel mTextItem = new RibbonLabel();

		private List<RibbonItem> mRightItems = new List<RibbonItem>();

		private StandardHostSupportForProgressBarProxy mProgressBarProxy;

		public unsafe StandardHostSupportForStatusBarProxy(CStandardHostStatusBar* pStatusBar)
		{
			mpStatusBar = pStatusBar;
			mTextItem.Text = string.Empty;
			mStatusBarSource.Items.Add(mTextItem);
			mProgressBarProxy = new StandardHostSupportForProgressBarProxy(this);
			StandardHostMainFrameProxy mainFrame = NativeHost.GetHostMainFrameProxy();
			if (mainFrame != null && mainFrame.Support != null)
			{
				mainFrame.Support.SupportForStatusBar = this;
				mainFrame.Support.SupportForProgressBar = mProgressBarProxy;
			}
		}

		public StatusBarSource GetStatusbarSource()
		{
			return mStatusBarSource;
		}

		public StandardHostSupportForProgressBarProxy GetProgressBarProxy()
		{
			return mProgressBarProxy;
		}

		public string Text
		{
			get { return mTextItem.Text; }
			set { mTextItem.Text = value; }
		}

		public void ShowProgressBar(bool bShow)
		{
			mProgressBarProxy.ToggleProgressbarVisible(bShow);
		}

		/// <summary>
		/// Middle items go before the first right item.
		/// </summary>
		public void AddMiddleItem(RibbonItem item)
		{
			RibbonItemCollection items = mStatusBarSource.Items;
			items.Insert(mRightItems.Count > 0 ? items.IndexOf(mRightItems[0]) : items.Count, item);
		}

		public void RemoveMiddleItem(RibbonItem item)
		{
			mStatusBarSource.Items.Remove(item);
		}

		public void AddRightItem(RibbonItem item)
		{
			mStatusBarSource.Items.Add(item);
			mRightItems.Add(item);
		}

		#region ISupportForControl

		public virtual void SetText(IControl control, string text)
		{
			Text = text;
		}

		public virtual bool GetEnabled(IControl control)
		{
			return mTextItem.IsEnabled;
		}

		public virtual void SetEnabled(IControl control, bool bEnabled)
		{
			mTextItem.IsEnabled = bEnabled;
		}

		public virtual void SetVisible(IControl control, bool bVisible)
		{
			mTextItem.IsVisible = bVisible;
		}

		public virtual void SetIcon(IControl control, Icon icon)
		{
			//not support
		}

		#endregion

		public void Dispose()
		{
			mProgressBarProxy.Dispose();
			GC.SuppressFinalize(this);
		}
	}
}
