/*
 * Reads the text direction from the current selection's format info set into a shared protected
 * field. Each subclass then compares that field with one direction value to set its check state.
 * Every subclass calls base.OnUpdate first, so the field is refreshed before the comparison. When
 * the frame, helper or set is missing, the field keeps its previous value.
 * TextDirectionButtonUpdater compares against app property 145u rather than a fixed TextDir
 * member.
 */
using System;
using Hnc.Controls.Widgets;
using HclAppModule;
using Hnc.Controls;

namespace Hcl.Updater.Format
{
	class TextDiretionUpdater : HclCheckableUpdater
	{
		/// <summary>
		/// Holds the last direction read, and is 0 before any successful read.
		/// </summary>
		protected int diretion;
		protected override void OnUpdate(Widget widget, int flag)
		{
			HclFrame frame = HclApp.Instance.Current;
			if (frame == null)
				return;

			HclAppModule.UIHelper helper = frame.GetUIHelper();
			if (helper == null)
				return;

			HncParameterSetModule.HncParameterSet vecSetValues = helper.GetFormatInfoSet();
			if (vecSetValues == null)
				return;
			// The set is disposed right after this single value is read.
			diretion = vecSetValues.GetUInt((Int32)HclAppModule.ParameterType.HNC_TEXT_DIRECTION);

			if (vecSetValues != null)
			{
				vecSetValues.Dispose();
				vecSetValues = null;
			}
		}
	}

	class TextDirectionButtonUpdater : TextDiretionUpdater
	{
		protected override void OnUpdate(Widget widget, int flag)
		{
			base.OnUpdate(widget, flag);
			Int32 context = 0;
			HclDlgApp.Instance.AppProperty.GetProperty(145u, out context);

			ICheckable check = widget as ICheckable;
			// The check is on only when the stored direction and the property value match exactly.
			bool bResult = (diretion == context);
			check.IsChecked = bResult;
		}
	}

	class TextLeftToRightUpdater : TextDiretionUpdater
	{
		protected override void OnUpdate(Widget widget, int flag)
		{
			base.OnUpdate(widget, flag);

			ICheckable check = widget as ICheckable;
			bool bResult = (diretion == (int)TextDir.enum_left_right);
			check.IsChecked = bResult;
		}
	}

	class TextRightToLeftUpdater : TextDiretionUpdater
	{
		protected override void OnUpdate(Widget widget, int flag)
		{
			base.OnUpdate(widget, flag);

			ICheckable check = widget as ICheckable;
			bool bResult = (diretion == (int)TextDir.enum_right_left);
			check.IsChecked = bResult;
		}
	}

	class TextContextUpdater : TextDiretionUpdater
	{
		protected override void OnUpdate(Widget widget, int flag)
		{
			base.OnUpdate(widget, flag);

			ICheckable check = widget as ICheckable;
			bool bResult = (diretion == (int)TextDir.enum_context);
			check.IsChecked = bResult;
		}
	}

}
