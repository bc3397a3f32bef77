/*
 * Builds a grouped thumbnail list of user catalog items from the current frame's UIHelper.
 * OnUpdate rebuilds the whole Linear through RearrangeControl when it is empty or a reload is
 * flagged. A rebuild makes one Expander holding one List per group. Otherwise OnUpdate walks the
 * existing groups and replaces owner-drawn placeholder images that need resetting. ImageWidth and
 * ImageHeight are changed for each group before that group's images are made.
 */
using System;
using System.Collections.Generic;

using Hnc.Controls;
using HclAppModule;
using Hnc.Controls.Widgets;
using System.Windows;
using Hnc.Controls.Panels;

namespace Hcl.Updater.UserCatalog
{
	class UserCatalogListUpdater : HclListOwnerDrawUpdater
	{
		/// <summary>
		/// Cast from the helper's int, so 0 is Owner, 1 is Icon and 2 is ImageType. Icon gets 30x30
		/// images and the others get 58x58.
		/// </summary>
		enum Thumb_Type
		{
			Owner,
			Icon,
			ImageType,
		}

		private const int m_ColCount = 5;

		public UserCatalogListUpdater()
		{
			ImageWidth = 58;
			ImageHeight = 58;
		}

		protected override void OnUpdate(Hnc.Controls.Widgets.Widget widget, int flag)
		{
			if (widget == null)
				return;

			Linear linear = widget as Linear;
			if (linear == null)
				return;

			// Clears the selection in every group; a child that is not an Expander makes the
			// foreach cast throw.
			foreach (Expander child in linear.Children)
			{
				List list = child.Child as List;
				if (list != null)
					list.SelectedIndex = -1;
			}

			HclFrame frame = HclApp.Instance.Current;
			if (null == frame)
				return;

			HclAppModule.UIHelper uIHelper = frame.GetUIHelper();
			if (uIHelper == null)
				return;

			// Rebuilds on first use or on a flagged reload; the reload flag is cleared only after
			// the rebuild has run.
			if (linear.Count == 0 || uIHelper.IsReloadUserCatalog())
			{
				RearrangeControl(linear);
				uIHelper.ReloadUserCatalogComplete();
			}
			else
			{
				int groupIndex = 0;
				foreach (Expander child in linear.Children)
				{
					// The size is set first so that IsResetOwnerDraw and CreateNullImage see this
					// group's dimensions.
					Thumb_Type thumb_type = (Thumb_Type)uIHelper.GetUserCatalogThumbType(groupIndex);
					if (thumb_type == Thumb_Type.Icon)
					{
						ImageWidth = 30;
						ImageHeight = 30;
					}
					else
					{
						ImageWidth = 58;
						ImageHeight = 58;
					}

					List list = child.Child as List;
					if (list != null)
					{
						int itemIndex = 0;
						foreach (Hnc.Controls.Data data in list.ItemsSource)
						{
							// ImageType items keep the image loaded at rebuild time; itemIndex
							// still advances so later items keep their positions.
							if (thumb_type == Thumb_Type.ImageType)
							{
								++itemIndex;
								continue;
							}

							// The frame decides from the group, item and current size whether this
							// item must be redrawn.
							if (!frame.IsResetOwnerDraw(ActionId, groupIndex, itemIndex, ImageWidth, ImageHeight))
							{
								++itemIndex;
								continue;
							}

							data.Image = Hnc.Controls.Image.CreateNullImage(HclApp.ControlEngine, ImageWidth, ImageHeight);
							data.Image.Tag = new OwnerDrawingInfo(groupIndex, data);
							data.Image.RequestSource += new RoutedEventHandler(Image_RequestSource);
							++itemIndex;
						}
					}

					++groupIndex;
				}
			}
		}

		/// <summary>
		/// Discards all groups before recreating them; a missing frame or helper leaves the Linear
		/// empty.
		/// </summary>
		private void RearrangeControl(Linear linear)
		{
			linear.Clear();

			HclFrame frame = HclApp.Instance.Current;
			if (null == frame)
				return;

			HclAppModule.UIHelper uiHelper = frame.GetUIHelper();
			if (uiHelper == null)
				return;

			uint nGroupCount = (uint)uiHelper.GetUserCatalogGroupCount();
			for (uint i = 0; i < nGroupCount; ++i)
			{
				Expander expander = new Expander(HclApp.ControlEngine);
				expander.Caption = uiHelper.GetUserCatalogGroupName((int)i);
				// Inverse of the stored open status: a true status gives a collapsed Expander.
				expander.IsExpand = (uiHelper.GetUserCatalogOpenStatus((int)i) ? false : true);

				List list = new List(HclApp.ControlEngine); 
				// Only the first group gets the IDC_UserCatalog id and the context menu; group 2
				// gets the id "2".
				if (i == 0)
				{
					list.Id = "IDC_UserCatalog";
					list.ExecuteContextMenu += UserCatalog_ExecuteContextMenu;
				}
				else
				{
					list.Id = i.ToString();
				}
				list.CommandRef = HclDlgApp.CommandManager.GetCommand("UserCatalogList");
				list.ColCount = m_ColCount;
				list.Width = -2;

				Thumb_Type thumb_type = (Thumb_Type)uiHelper.GetUserCatalogThumbType((int)i);
				if (thumb_type == Thumb_Type.Icon)
				{
					list.Style = ListItemStyle.ImageStyle;
					ImageWidth = 30;
					ImageHeight = 30;
				}
				else
				{
					list.Style = ListItemStyle.ImageStyle;
					ImageWidth = 58;
					ImageHeight = 58;
				}

				for (uint j = 0; j < uiHelper.GetUserCatalogCount((int)i); ++j)
				{
					Hnc.Controls.Data data = new Hnc.Controls.Data();
					data.Caption = uiHelper.GetUserCatalogItemName((int)i, (int)j);
					if (thumb_type == Thumb_Type.ImageType)
					{
						// The file number is the group's start image number plus the item index:
						// start 10 and item 2 give ws_usercatalog_12.png under the shared data
						// directory. A missing file falls back to a blank image.
						string imagePath = string.Format(@"{0}\ShapeCatalog\image\ws_usercatalog_" + Convert.ToString(uiHelper.GetUserCatalogStartImageNo((int)i) + j) + ".png", Hnc.Controls.Manager.PathManager.SharedDataDir);
						Hnc.Controls.Image image = HclApp.ImageManager.GetFullPathImage(imagePath);
						if (image == null)
						{
							data.Image = Hnc.Controls.Image.CreateNullImage(HclApp.ControlEngine, ImageWidth, ImageHeight);
						}
						else
						{
							data.Image = image;
						}
					}
					else
					{
						data.Image = Hnc.Controls.Image.CreateNullImage(HclApp.ControlEngine, ImageWidth, ImageHeight);
					}
					// Every item is tagged with its group index and data and hooked to
					// Image_RequestSource.
					data.Image.Tag = new OwnerDrawingInfo((int)i, data);
					data.Image.RequestSource += new RoutedEventHandler(Image_RequestSource);
					list.AddItem(data);
				}

				expander.Child = list;
				linear.Add(expander);
			}
		}

		private void UserCatalog_ExecuteContextMenu(object sender, EventArgs eventArgs)
		{
			Widget widget = sender as Widget;
			HclApp.ContextMenuManager.Open("IDC_UserCatalogMenu", widget, widget);
		}

		protected override void  OnInitList(List list)
		{
			if (list == null)
				return;
			list.SelectedIndex = -1;
		}

		/// <summary>
		/// Returns 0 whether or not a frame and UIHelper exist.
		/// </summary>
		protected override int OnGetItemCount(string id)
		{
			HclFrame frame = HclApp.Instance.Current;
			if (null == frame)
				return 0;

			HclAppModule.UIHelper uiHelper = frame.GetUIHelper();
			if (uiHelper == null)
				return 0;

			return 0;
		}

		protected override int OnGetGroupIndex(string id)
		{
			return 0;
		}

		/// <summary>
		/// Returns -1 without a current frame or UIHelper, otherwise 1, regardless of id.
		/// </summary>
		protected override int OnGetSelectedIndex(string id)
		{
			HclFrame frame = HclApp.Instance.Current;
			if (null == frame)
				return -1;

			HclAppModule.UIHelper uiHelper = frame.GetUIHelper();
			if (uiHelper == null)
				return -1;

			return 1;
		}
	}
}
