/*
 * Keeps spreadsheet UI widgets (lists, check buttons, menu buttons and status-bar items) in step
 * with the active frame. Most classes override hooks of a base updater, such as OnUpdate,
 * OnVisible, OnIsEnabled or OnGetSelectedIndex. Each hook reads the shared singleton
 * HclApp.Instance.Current and its UIHelper or DocProxy. When any of these is null, a hook returns
 * a fallback (-1, false, or leaves the widget untouched) rather than guessing. Many classes have
 * no body and take all their behaviour from their base updater. Two classes implement IUpdater
 * directly, and a static dictionary pairs updater names with an action id and a flag.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Hcl.Updater.Math
{
	class DatabaseFunctionListUpdater: FunctionListUpdater
	{
	}

	/// <summary>
	/// Fills a defined-name list with the active document's cell names, then adjusts the
	/// surrounding scroll panel and the owning button so the popup's height fits the new content.
	/// </summary>
	class PasteDefinedNameUpdater: HclUpdater
	{
		/// <summary>
		/// Returns without touching anything if the widget is not a DefinedNameList, if there is no
		/// current frame, or if the frame has no document proxy, so the list keeps its previous
		/// contents in those cases.
		/// </summary>
		protected override void OnUpdate(Hnc.Controls.Widgets.Widget widget, int flag)
		{
			Hcl.Widgets.DefinedNameList definedNameList = widget as Hcl.Widgets.DefinedNameList;
			if (definedNameList == null)
				return;
			if (HclApp.Instance.Current == null)
				return;
			HclAppModule.HclDocProxy docProxy = HclApp.Instance.Current.DocProxy;
			if (docProxy == null)
				return;
			string[] cellNameArray = docProxy.GetCellNames();
			// The whole name array replaces the list contents on every update, so names removed
			// from the document disappear here too.
			definedNameList.SetDefinedNameList(cellNameArray);

			Hnc.Controls.Panels.Scroll scroll = definedNameList.Parent as Hnc.Controls.Panels.Scroll;
			if (scroll != null)
			{
				// More than ten entries fixes the scroll height at 220; ten or fewer sets it back
				// to null. For example, 11 names gives a 220 height, while 10 names clears the
				// value.
				if (10 < definedNameList.GetListCount())
					scroll.DefaultHeight = 220;
				else
					scroll.DefaultHeight = null;
			}

			// The list's content and the scroll height just changed, so the nearest ancestor
			// button is told to measure its height again; without this the popup could keep its
			// old size.
			Hnc.Controls.Widgets.Button button = Hnc.Controls.Util.FindAncestor<Hnc.Controls.Widgets.Button>(definedNameList);
			if(button != null)
				button.ResetHeightMeasure();
		}
	}
}

namespace Hcl.Updater.Picture
{
	class ChangePictureDlgUpdater : HclUpdater
	{
	}

	class OriginPictureUpdater : HclUpdater
	{
	}

	class PictureObjectPropertyDlgUpdater : HclUpdater
	{
	}

	class PictureBorderStyleListUpdater : HclUpdater
	{
	}

	class PictureBorderStyleNoneUpdater : HclCheckableUpdater
	{
	}
}

namespace Hcl.Updater.Shape
{
	/// <summary>
	/// Owner-drawn glow list with 45x45 item images. It always reports one group (index 0) of 18
	/// items whatever id is asked for, and takes its selection from the UIHelper using this
	/// updater's ActionId.
	/// </summary>
	class ShapeGlowListUpdater : HclListOwnerDrawUpdater
	{
		public ShapeGlowListUpdater() : base()
		{
			this.ImageWidth = 45;
			this.ImageHeight = 45;
		}

		protected override void OnInitList(Hnc.Controls.Widgets.List list)
		{
			if (list == null)
				return;
			// Starts with no selection (-1), so no item looks chosen until OnGetSelectedIndex
			// supplies the real index.
			list.SelectedIndex = -1;
		}


		protected override int OnGetItemCount(string id)
		{
			return 18;
		}
		protected override int OnGetGroupIndex(string id)
		{
			return 0;
		}
		/// <summary>
		/// Returns -1 (no selection) when there is no frame or helper; otherwise the helper maps
		/// ActionId to the item index shown for the current object.
		/// </summary>
		protected override int OnGetSelectedIndex(string id)
		{
			HclFrame frame = HclApp.Instance.Current;
			if (frame == null)
				return -1;
			HclAppModule.UIHelper uiHelper = frame.GetUIHelper();
			if (uiHelper == null)
				return -1;
			return uiHelper.GetShapeEffectUIIndex(ActionId);
		}
	}
}

namespace Hcl.Updater.Picture
{
	/// <summary>
	/// Reuses the shape glow list unchanged, including its 18 items and 45x45 images, and only
	/// returns a different constant from OnGetActionId.
	/// </summary>
	class PictureGlowListUpdater : Hcl.Updater.Shape.ShapeGlowListUpdater
	{
		protected override int OnGetActionId() { return 45645; }
	}
}

namespace Hcl.Updater.Shape
{
	class ShapeShadowOptionDlgUpdater : HclUpdater
	{
	}
}
namespace Hcl.Updater.Picture
{
	class PictureShadowOptionDlgUpdater : Hcl.Updater.Shape.ShapeShadowOptionDlgUpdater
	{
	}
}
namespace Hcl.Updater.Shape
{
	class ShapeReflectionOptionDlgUpdater : HclUpdater
	{
	}
}
namespace Hcl.Updater.Picture
{
	class PictureReflectionOptionDlgUpdater : Hcl.Updater.Shape.ShapeReflectionOptionDlgUpdater
	{
	}
}
namespace Hcl.Updater.Shape
{
	class ShapeGlowOptionDlgUpdater : HclUpdater
	{
	}
}
namespace Hcl.Updater.Picture
{
	class PictureGlowOptionDlgUpdater : Hcl.Updater.Shape.ShapeGlowOptionDlgUpdater
	{
	}
}
namespace Hcl.Updater.Shape
{
	class ShapeSoftEdgeOptionDlgUpdater : HclUpdater
	{
	}
}
namespace Hcl.Updater.Picture
{
	class PictureSoftEdgeOptionDlgUpdater : Hcl.Updater.Shape.ShapeSoftEdgeOptionDlgUpdater
	{
	}
}
namespace Hcl.Updater.Shape
{
	class ShapeBevelOptionDlgUpdater : HclUpdater
	{
	}
}
namespace Hcl.Updater.Picture
{
	class PictureBevelOptionDlgUpdater : Hcl.Updater.Shape.ShapeBevelOptionDlgUpdater
	{
	}
}
namespace Hcl.Updater.Shape
{
	class ShapeRotation3DOptionDlgUpdater : HclUpdater
	{
	}
}
namespace Hcl.Updater.Picture
{
	class PictureRotation3DOptionDlgUpdater : Hcl.Updater.Shape.ShapeRotation3DOptionDlgUpdater
	{
	}

	/// <summary>
	/// Enabled only when a frame exists and that frame reports the given action as enabled; with no
	/// frame the button is disabled.
	/// </summary>
	class PictureEffectButtonUpdater : HclUpdater
	{
		protected override bool OnIsEnabled()
		{
			HclFrame frame = HclApp.Instance.Current;
			if (frame == null)
				return false;
			return frame.IsEnabledAction(45625);
		}
	}
	
	/// <summary>
	/// Owner-drawn recolor list split into two groups, keyed by the id of the sub-list:
	/// "IDC_Default" is group 0 and "IDC_Duotone" is group 1.
	/// </summary>
	class PictureRecolorListUpdater : HclListOwnerDrawUpdater
	{
		public PictureRecolorListUpdater() : base()
		{
			this.ImageWidth = 45;
			this.ImageHeight = 45;
		}
		protected override void OnInitList(Hnc.Controls.Widgets.List list)
		{
			if (list == null)
				return;
			list.SelectedIndex = -1;
		}

		protected override int OnGetItemCount(string id)
		{
			// "IDC_Default" has 3 items and "IDC_Duotone" has 14; any other id yields -1.
			switch (id)
			{
				case "IDC_Default":
					return 3;
				case "IDC_Duotone":
					return 14;
				default:
					return -1;
			}
		}
		protected override int OnGetGroupIndex(string id)
		{
			switch (id)
			{
				case "IDC_Default":
					return 0;
				case "IDC_Duotone":
					return 1;
				default:
					return -1;
			}
		}
		protected override int OnGetSelectedIndex(string id)
		{
			HclFrame frame = HclApp.Instance.Current;
			if (frame == null)
				return -1;
			HclAppModule.UIHelper uiHelper = frame.GetUIHelper();
			if (uiHelper == null)
				return -1;
			// The helper reports one (group, item) pair for the whole picture, with Key as the
			// group and Value as the item. Only the sub-list whose group matches returns the item.
			// For example, the pair (1, 5) selects item 5 in "IDC_Duotone", and "IDC_Default" gets
			// -1.
			KeyValuePair<int,int> effectIndex = uiHelper.GetImageEffectIndex();
			int effectGroup = effectIndex.Key;
			int detailIndex = effectIndex.Value;
			int groupIndex = -1;
			// An id other than the two known ones leaves groupIndex at -1, which matches only when
			// the helper also reports group -1.
			if(id.Equals("IDC_Default"))
				groupIndex = 0;
			else if(id.Equals("IDC_Duotone"))
				groupIndex = 1;
			if(effectGroup == groupIndex)
				return detailIndex;
			return -1;
		}

		protected override string OnGetDrawItemCaption(int groupIndex, int itemIndex)
		{
			// In group 0, items 0 to 2 use their own caption keys and any other item falls back to
			// "IDS_None". Any other group builds a numbered key from itemIndex+1 padded to two
			// digits, so item 0 gives "IDS_Effect_Duotone01" and item 13 gives
			// "IDS_Effect_Duotone14".
			switch (groupIndex)
			{
				case 0:
					if(itemIndex == 0)
						return HclApp.StringManager.GetString("IDS_PictureGrayscale");
					else if (itemIndex == 1)
						return HclApp.StringManager.GetString("IDS_PictureBlackOrWhite");
					else if (itemIndex == 2)
						return HclApp.StringManager.GetString("IDS_PictureSephia");
					return HclApp.StringManager.GetString("IDS_None");
				case 1:
					return HclApp.StringManager.GetString("IDS_Effect_Duotone" + (itemIndex + 1).ToString("D2"));
				default:
					return HclApp.StringManager.GetString("IDS_Effect_Duotone" + (itemIndex + 1).ToString("D2"));
			}
		}
	}
	class RecolorNoneUpdater : HclCheckableUpdater
	{
	}


	class PictureOtherColorListUpdater : HclUpdater
	{
	}

	class RepaintTransparentUpdater : HclCheckableUpdater
	{
	}
	class PictureBrightnessListUpdater : HclSelectEditableUpdater
	{
		protected override int OnGetSelectedIndex(string id)
		{
			HclFrame frame = HclApp.Instance.Current;
			if (frame == null)
				return -1;
			HclAppModule.UIHelper uiHelper = frame.GetUIHelper();
			if (uiHelper == null)
				return -1;
			// Unlike the recolor list, this pair is read with Value as the group and Key as the
			// item index. For example, Key 2 with Value 1 selects item 2 in the "IDC_Dark" list
			// and nothing in "IDC_Light".
			KeyValuePair<int, int> brightnessIndex = uiHelper.GetPictrueBrightnessIndex();
			int effectGroup = brightnessIndex.Value;
			int detailIndex = brightnessIndex.Key;
			int groupIndex = -1;
			if (id.Equals("IDC_Light"))
				groupIndex = 0;
			else if (id.Equals("IDC_Dark"))
				groupIndex = 1;
			if (effectGroup == groupIndex)
				return detailIndex;
			return -1;
		}
	}
	class PictureContrastListUpdater : HclSelectEditableUpdater
	{
		protected override int OnGetSelectedIndex(string id)
		{
			HclFrame frame = HclApp.Instance.Current;
			if (frame == null)
				return -1;
			HclAppModule.UIHelper uiHelper = frame.GetUIHelper();
			if (uiHelper == null)
				return -1;
			// Same Value-as-group, Key-as-item reading as the brightness list, with "IDC_High" as
			// group 0 and "IDC_Low" as group 1.
			KeyValuePair<int, int> contrastIndex = uiHelper.GetPictrueContrastIndex();
			int effectGroup = contrastIndex.Value;
			int detailIndex = contrastIndex.Key;
			int groupIndex = -1;
			if (id.Equals("IDC_High"))
				groupIndex = 0;
			else if (id.Equals("IDC_Low"))
				groupIndex = 1;
			if (effectGroup == groupIndex)
				return detailIndex;
			return -1;
		}
	}

	class BrightnessNoneUpdater : HclCheckableUpdater
	{
	}

	class ContrastNoneUpdater : HclCheckableUpdater
	{
	}

	class PictureEffectOptionDlgUpdater : HclUpdater
	{
	}

	/// <summary>
	/// Keeps the four effect check buttons in a header panel in step with the picture's current
	/// art-effect index, leaving at most one of them checked.
	/// </summary>
	class PictureArtEffectZoneHeaderUpdater : HclUpdater
	{
		protected override void OnUpdate(Hnc.Controls.Widgets.Widget widget, int flag)
		{
			// Only a Panel can hold the buttons, which are looked up by id in a search whose
			// second argument is true; other widget types are left alone.
			if (!(widget is Hnc.Controls.Panels.Panel))
				return;
			HclFrame frame = HclApp.Instance.Current;
			if (frame == null)
				return;
			HclAppModule.UIHelper uiHelper = frame.GetUIHelper();
			if (uiHelper == null)
				return;
			int index = uiHelper.GetPictrueArtEffectIndex();
			string[] checkButtonArray = { "IDC_Effect1", "IDC_Effect2", "IDC_Effect3", "IDC_Effect4" };
			// Every button is cleared first, so a stale check from an earlier selection never
			// survives alongside the new one.
			foreach (string id in checkButtonArray)
			{
				Hnc.Controls.Widgets.ICheckable checkable = widget.Find(id, true) as Hnc.Controls.Widgets.ICheckable;
				checkable.IsChecked = false;
			}

			int effectIndex = -1;
			// Indexes 0 to 4 map to themselves and anything else stays -1.
			switch (index)
			{
				case 0:
					effectIndex = 0;
					break;
				case 1:
					effectIndex = 1;
					break;
				case 2:
					effectIndex = 2;
					break;
				case 3:
					effectIndex = 3;
					break;
				case 4:
					effectIndex = 4;
					break;
			}
			// The range check keeps only indexes 0 to 3, because the array has four ids. Index 2
			// checks "IDC_Effect3", while index 4 or -1 leaves all four unchecked.
			if (effectIndex >= 0 && effectIndex < checkButtonArray.Length)
			{
				Hnc.Controls.Views.View view = widget.Find(checkButtonArray[effectIndex], true);
				Hnc.Controls.Widgets.ICheckable checkable = view as Hnc.Controls.Widgets.ICheckable;
				checkable.IsChecked = true;
			}
		}
	}

	class PictureArtEffectButtonUpdater : HclUpdater
	{
		protected override bool OnIsEnabled()
		{
			HclFrame frame = HclApp.Instance.Current;
			if (frame == null)
				return false;
			return frame.IsEnabledAction(45635);
		}
	}

	class PictureArtEffectListUpdater : HclSelectEditableUpdater
	{
		protected override int OnGetSelectedIndex(string id)
		{
			HclFrame frame = HclApp.Instance.Current;
			if (frame == null)
				return -1;
			HclAppModule.UIHelper uiHelper = frame.GetUIHelper();
			if (uiHelper == null)
				return -1;
			// The helper's art-effect index is used directly as the list selection, whatever id is
			// asked for.
			return uiHelper.GetPictrueArtEffectIndex();
		}

		protected override void OnUpdate(Hnc.Controls.Widgets.Widget widget, int flag)
		{
			if (widget == null || !(widget is Hnc.Controls.Widgets.List))
				return;

			// The file is looked up in the executable's folder; its presence decides whether the
			// last list entry is offered.
			string fileName = Hnc.Controls.Manager.PathManager.ExeDir + @"HCM100.dll";
			FileInfo input = new FileInfo(fileName);
			if (!input.Exists)
			{
				// With the file absent and exactly 15 items, entry 14 is removed. Once the list
				// has 14 items the count no longer matches, so later updates do not remove a
				// second entry.
				if ((widget as Hnc.Controls.Widgets.List).ItemsCount == 15)
				{
					(widget as Hnc.Controls.Widgets.List).RemoveItemAt(14);
				}
			}
			// The base update runs after any trimming, so the selection is applied to the list as
			// it will be shown.
			base.OnUpdate(widget, flag);
		}
	}

	class ArtEffectNoneUpdater : HclUpdater
	{
		/// <summary>
		/// A checkable widget mirrors the checked state directly. A select-editable widget shows it
		/// as index 0 when checked and -1 otherwise. Any other widget type is left unchanged.
		/// </summary>
		protected override void OnUpdate(Hnc.Controls.Widgets.Widget widget, int flag)
		{
			if (widget is Hnc.Controls.Widgets.ICheckable)
			{
				Hnc.Controls.Widgets.ICheckable checkable = widget as Hnc.Controls.Widgets.ICheckable;
				checkable.IsChecked = OnIsChecked();
			}
			else if (widget is Hnc.Controls.Widgets.ISelectEditable)
			{
				Hnc.Controls.Widgets.ISelectEditable combobox = widget as Hnc.Controls.Widgets.ISelectEditable;
				if (OnIsChecked())
					combobox.SelectedIndex = 0;
				else
					combobox.SelectedIndex = -1;
			}
		}
		/// <summary>
		/// Virtual so subclasses can change where the checked state comes from; without a current
		/// frame it reports false.
		/// </summary>
		protected virtual bool OnIsChecked()
		{
			HclFrame frame = HclApp.Instance.Current;
			if (frame == null)
				return false;
			return frame.IsCheckedAction(ActionId);
		}
	}

	class ArtEffectDlgUpdater : HclUpdater
	{	
	}

	class EditPicHanPhotoUpdater: HclUpdater
	{
		/// <summary>
		/// Shows the widget (Visibility.None, the state these updaters use as the opposite of
		/// Collapsed) when the file exists in the executable's folder, and collapses it otherwise.
		/// </summary>
		protected override void OnVisible(Hnc.Controls.Widgets.Widget widget)
		{
			if (widget == null)
				return;
			string fileName = Hnc.Controls.Manager.PathManager.ExeDir + @"HanPhoto.100.dll";
			FileInfo input = new FileInfo(fileName);
			if (input.Exists)
			{
				widget.Visibility = Hnc.Controls.AttrType.Visibility.None;
			}
			else
			{
				widget.Visibility = Hnc.Controls.AttrType.Visibility.Collapsed;
			}
		}
	}

	class PictureCropUpdater : HclCheckableUpdater
	{
	}

	class ImagePathCropUpdater : HclCheckableUpdater
	{
	}
	
	class ResetPictureSizeUpdater : HclUpdater
	{
	}
}

namespace Hcl.Updater.Tool
{
	class SpellingDlgUpdater : HclUpdater
	{
	}

	class MacroToolBoxButtonUpdater: HclUpdater
	{
		protected override bool OnIsEnabled()
		{
			HclFrame frame = HclApp.Instance.Current;
			if(frame == null)
				return false;
			// Enabled only when a frame exists and that frame reports the given action as enabled.
			return frame.IsEnabledAction(54054);
		}
	}

	class MacroRunnerDlgUpdater : HclUpdater
	{	
	}

	class MacroRecorderDlgUpdater : Hcl.Updater.StatusBar.StatusBarWidgetUpdater
	{
		protected override void OnVisible(Hnc.Controls.Widgets.Widget widget)
		{
			// The base decides first; if it already hid the widget, this method stops and keeps
			// that result.
			base.OnVisible(widget);
			if(widget.Visibility != Hnc.Controls.AttrType.Visibility.None)
				return;
			if (!IsStatusBarWidget(widget))
				return;
			HclFrame frame = HclApp.Instance.Current;
			if (frame == null)
				return;
			HclAppModule.HclDocProxy docProxy = frame.DocProxy;
			if (docProxy == null)
				return;
			// The start-recording widget collapses while a macro is being recorded.
			// StopRecordMacroUpdater applies the opposite test, so the two widgets are not shown
			// at the same time.
			if (docProxy.IsMacroRecord())
				widget.Visibility = Hnc.Controls.AttrType.Visibility.Collapsed;
		}
		/// <summary>
		/// Returns the same status-bar context id as StopRecordMacroUpdater.
		/// </summary>
		protected override HclStatusbarManager.Id GetContextId()
		{ return HclStatusbarManager.Id.RecordMacro; }
	}

	class StopRecordMacroUpdater : Hcl.Updater.StatusBar.StatusBarWidgetUpdater
	{
		protected override void OnVisible(Hnc.Controls.Widgets.Widget widget)
		{
			base.OnVisible(widget);
			if(widget.Visibility != Hnc.Controls.AttrType.Visibility.None)
				return;
			if (!IsStatusBarWidget(widget))
				return;
			HclFrame frame = HclApp.Instance.Current;
			if (frame == null)
				return;
			HclAppModule.HclDocProxy docProxy = frame.DocProxy;
			if (docProxy == null)
				return;
			// The stop widget collapses when no macro is being recorded.
			if (!docProxy.IsMacroRecord())
				widget.Visibility = Hnc.Controls.AttrType.Visibility.Collapsed;
		}
		protected override HclStatusbarManager.Id GetContextId()
		{ return HclStatusbarManager.Id.RecordMacro; }
	}

	class MacroProtectionSettingDlgUpdater : HclUpdater
	{
	}

	class ScriptEditorDlgUpdater : HclUpdater
	{
	}

	class MacroAppointDlgUpdater : HclUpdater
	{
	}

	class UploadTwitterDlgUpdater : HclUpdater
	{
	}

	class UploadFacebookDlgUpdater : HclUpdater
	{
	}

	class SnsAccountDlgUpdater : HclUpdater
	{
	}

	class SaveNetfficeDlgMenuUpdater : HclUpdater
	{
		protected override void OnUpdate(Hnc.Controls.Widgets.Widget widget, int flag)
		{
			Hnc.Controls.Widgets.Button menu = widget as Hnc.Controls.Widgets.Button;
			if (menu == null)
				return;
			// 네트파일컨트롤
			HncOfficeModule.NetfficeUtilProxy netfficeUtil = new HncOfficeModule.NetfficeUtilProxy();
			if (netfficeUtil.IsCustomNetffice())
				menu.Caption = Hcl.HclApp.ControlEngine.StringManager.GetString("IDS_NETFFICE_EDU");
			else
				menu.Caption = Hcl.HclApp.ControlEngine.StringManager.GetString("IDS_NetfficeDlg");
		}
	}

	class SaveNetfficeDlgUpdater : HclUpdater
	{
		protected override void OnUpdate(Hnc.Controls.Widgets.Widget widget, int flag)
		{
			Hnc.Controls.Widgets.Button menu = widget as Hnc.Controls.Widgets.Button;
			if (menu == null)
				return;

			// 네트파일컨트롤
			HncOfficeModule.NetfficeUtilProxy netfficeUtil = new HncOfficeModule.NetfficeUtilProxy();
			// The standard caption key is the default and is replaced only when the custom mode is
			// active.
			string resName = "IDS_SaveNetfficeDlg";
			if (netfficeUtil.IsCustomNetffice())
				resName = "IDS_SAVE_AS_NETFFICE_EDU";
			if (!String.IsNullOrEmpty(resName))
				menu.Caption = Hcl.HclApp.ControlEngine.StringManager.GetString(resName);
		}
	}

	class LoadNetfficeDlgUpdater : HclUpdater
	{
		protected override void OnUpdate(Hnc.Controls.Widgets.Widget widget, int flag)
		{
			Hnc.Controls.Widgets.Button menu = widget as Hnc.Controls.Widgets.Button;
			if (menu == null)
				return;
			// 네트파일컨트롤
			HncOfficeModule.NetfficeUtilProxy netfficeUtil = new HncOfficeModule.NetfficeUtilProxy();
			// Same choice as the save caption: the standard key unless custom mode is active.
			string resName = "IDS_LoadNetfficeDlg";
			if (netfficeUtil.IsCustomNetffice())
				resName = "IDS_OPEN_NETFFICE_EDU";
			if (!String.IsNullOrEmpty(resName))
				menu.Caption = Hcl.HclApp.ControlEngine.StringManager.GetString(resName);
		}
	}

	class LogInNetfficeUpdater : HclUpdater
	{
		protected override void OnUpdate(Hnc.Controls.Widgets.Widget widget, int flag)
		{
			Hnc.Controls.Widgets.Button menu = widget as Hnc.Controls.Widgets.Button;
			if (menu == null)
				return;
			// 네트파일컨트롤
			HncOfficeModule.NetfficeUtilProxy netfficeUtil = new HncOfficeModule.NetfficeUtilProxy();
			// Four caption keys come from two checks: custom mode or not, and whether a session
			// exists. The ellipsis mark is turned on only for the login captions and off for the
			// logout ones.
			String resName = string.Empty;
			if (netfficeUtil.IsCustomNetffice())
			{
				if (netfficeUtil.FindSessionByNetfficeDriveUrl())	// 로그아웃
				{
					resName = "IDS_LOGOUT_NETFFICE_EDU";
					menu.IsElipsis = false;
				}
				else	// 로그인
				{
					resName = "IDS_LOGIN_NETFFICE_EDU";
					menu.IsElipsis = true;
				}
			}
			else
			{
				if (netfficeUtil.FindSessionByNetfficeDriveUrl())	// 로그아웃
				{
					resName = "IDS_LogOutNetffice";
					menu.IsElipsis = false;
				}
				else	// 로그인
				{
					resName = "IDS_LogInNetffice";
					menu.IsElipsis = true;
				}
			}
			if (!String.IsNullOrEmpty(resName))
				menu.Caption = Hcl.HclApp.ControlEngine.StringManager.GetString(resName);
		}
	}

	/// <summary>
	/// Implements IUpdater directly, so none of the base updater hooks run. With no current frame
	/// the widget's enabled state is left as it was.
	/// </summary>
	class DramezaAssetDlgUpdater : Hnc.Controls.IUpdater
	{
		public void Update(Hnc.Controls.Widgets.Widget widget, int flag)
		{
			if (HclApp.Instance.Current == null)
				return;
			HclAppModule.HclFrameProxy frame = HclApp.Instance.Current.FrameProxy;
			// Turned off while a range-pick dialog runs or a cell is being edited.
			if (frame.GetRunningPickRangeDialog(true) || frame.IsEditingCell())
			{
				widget.IsEnabled = false;
			}
			else
			{
				widget.IsEnabled = true;
			}
		}
	}

	class SmartToolsUpdater : Hnc.Controls.IUpdater
	{
		public void Update(Hnc.Controls.Widgets.Widget widget, int flag)
		{
			if (HclApp.Instance.Current == null)
				return;
			HclAppModule.HclFrameProxy frame = HclApp.Instance.Current.FrameProxy;
			// Same rule as DramezaAssetDlgUpdater: turned off while picking a range or editing a
			// cell.
			if (frame.GetRunningPickRangeDialog(true) || frame.IsEditingCell())
			{
				widget.IsEnabled = false;
			}
			else
			{
				widget.IsEnabled = true;
			}
		}
	}

	class DicDlgUpdater : HclUpdater
	{
	}

	class HanjaDictionaryDlgUpdater : HclUpdater
	{	
	}

	class ThesaurusDlgUpdater : HclUpdater
	{
	}

	class FileFinderDlgUpdater: HclUpdater
	{
		protected override void OnVisible(Hnc.Controls.Widgets.Widget widget)
		{
			base.OnVisible(widget);
			// The base OnVisible runs first, but its result is then overwritten: only the
			// framework option decides whether the widget is collapsed or shown.
			widget.Visibility = widget.Engine.Framework.IsOption("TFOffice") ? Hnc.Controls.AttrType.Visibility.Collapsed : Hnc.Controls.AttrType.Visibility.None;
		}
	}

	class ReplacePrivateBlockUpdater : HclUpdater
	{
	}

	class FindReplacePrivateDlgUpdater : HclUpdater
	{	
	}

	class ReplacePrivateInfoDlgUpdater : HclUpdater
	{
	}

	class ProtectionSheetDlgUpdater : HclCheckableUpdater
	{
	}

	class AllowEditRangesDlgUpdater : HclUpdater
	{
	}

	class ProtectionDocDlgUpdater : HclCheckableUpdater
	{
	}

	class ConfigInternetFolderDlgUpdater : HclUpdater
	{	
	}

	class HIMKeyboardDlgUpdater : HclUpdater
	{
	}

	class HIMKeyboardViewOptionDlgUpdater : HclCheckableUpdater
	{
	}

	class HIMKeyboardMakerDlgUpdater : HclUpdater
	{
	}

	class HIMKeyboardLangOptionDlgUpdater : HclUpdater
	{
	}

	class AutoHIMKeyboardUpdater : HclActionUpdater
	{
		protected override void OnVisible(Hnc.Controls.Widgets.Widget widget)
		{
			// Does not call the base, so the framework option alone decides visibility.
			widget.Visibility = widget.Engine.Framework.IsOption("TFOffice") ? Hnc.Controls.AttrType.Visibility.Collapsed : Hnc.Controls.AttrType.Visibility.None;
		}
	}

	class HIMKeyboardButtonUpdater : HclUpdater
	{
		protected override void OnVisible(Hnc.Controls.Widgets.Widget widget)
		{
			// Same option test as the other tool updaters, written as an if/else; the base
			// OnVisible is not called.
			if(widget.Engine.Framework.IsOption("TFOffice"))
				widget.Visibility = Hnc.Controls.AttrType.Visibility.Collapsed;
			else
				widget.Visibility = Hnc.Controls.AttrType.Visibility.None;
		}
	}	

	class AddonManagerDlgUpdater : HclUpdater
	{
		protected override void OnVisible(Hnc.Controls.Widgets.Widget widget)
		{
			base.OnVisible(widget);
			widget.Visibility = widget.Engine.Framework.IsOption("TFOffice") ? Hnc.Controls.AttrType.Visibility.Collapsed : Hnc.Controls.AttrType.Visibility.None;
		}
	}

	class ConfigDlgUpdater : HclUpdater
	{	
	}

	class LockCellUpdater : HclCheckableUpdater
	{
	}

	class RecordMacroRelativeRefUpdater : HclCheckableUpdater
	{
	}

	class DownloadFormsDlgUpdater : HclUpdater
	{
		protected override void OnVisible(Hnc.Controls.Widgets.Widget widget)
		{
			// Does not call the base, so the framework option alone decides visibility.
			widget.Visibility = widget.Engine.Framework.IsOption("TFOffice") ? Hnc.Controls.AttrType.Visibility.Collapsed : Hnc.Controls.AttrType.Visibility.None;
		}
	}

	class InputBoxDlgUpdater : HclUpdater
	{
	}
}

namespace Hcl.Updater
{
	/// <summary>
	/// Static lookup from an updater name to a pair whose Key is the action id and whose Value is
	/// the flag.
	/// </summary>
	static class HclUpdaterMap
	{
		public static Dictionary<string, KeyValuePair<int, int>> map = new Dictionary<string, KeyValuePair<int, int>>();
		static HclUpdaterMap()
		{
		}

		private static void ADD(string updaterName, int actionId, int flag)
		{
			// Dictionary.Add throws ArgumentException when the name is already present, so each
			// updater name can be registered only once.
			map.Add(updaterName, new KeyValuePair<int, int>(actionId, flag));
		}
	}
}
