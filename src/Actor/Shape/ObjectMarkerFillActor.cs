/*
 * Defines actors for filling and outlining chart markers, most of them inheriting behaviour
 * unchanged and a few building their own parameter sets. MarkerFillTabActor maps the selected tab
 * of the fill control to a follow-up step: it runs the "MarkerFillEmpty" or "MarkerFillAuto" actor
 * by name, or fetches the recent brush for the chosen kind and sends it with action 45820. Several
 * subclasses pin that same action number in their constructors, and the gradient-angle and
 * texture-list actors replace how their parameter set is built. MarkerFillEmptyActor and
 * MarkerFillAutoActor choose their parameter key from a protected flag that a subclass can set, as
 * MarkerLineAutoActor does.
 */
using Hnc.Controls;
using Hnc.Controls.Widgets;
using Hcl;
using Hcl.Actor;
using HncBaseModule;
using HncOfficeModule;
using System.Windows;

namespace Hcl.Actor.Shape
{
	/// <summary>
	/// 图表格标记填充——切换选项卡
	/// </summary>
	class MarkerFillTabActor : HclActors.HclFrameActor
	{
		/// <summary>
		/// 实现运行回调
		/// </summary>
		/// <param name="args">传入的事件参数</param>
		/// <returns>执行成功与否的标志</returns>
		protected override bool OnRun(RunEventArgs args)
		{
			if (args == null)
				return false;

			// 获取运行控件对象
			Tab tab = args.Sender as Tab;
			if (tab == null)
				return false;

			HclFrame hclFrame = HclApp.Instance.Current;
			if (hclFrame == null)
				return false;

			// 获取UI辅助类
			HclAppModule.UIHelper uiHelper = hclFrame.GetUIHelper();
			if (uiHelper == null)
				return false;


			// Tab 0 runs the empty-fill actor, tabs 1 to 4 apply the recent brush, tab 6 runs auto
			// fill, and any other index, 5 included, ends in false.
			int type = tab.SelectedIndex;
			if (type == 0)
			{
				return HclApp.ActorManager.Run("MarkerFillEmpty",
					this.Marker);	// 不填充
			}
			else if (type >= 1 && type <= 4)
			{
				// Office的选项卡顺序与HCL控件的显示顺序有所不同，需要做调换。
				// "Office选项卡顺序：纯色、渐变、图片或纹理、图案";
				// "HCL界面呈现顺序：纯色、渐变、图案、图片或纹理";
				if (type == 3) type = 4;
				else if (type == 4) type = 3;
				HncParameterSetModule.HncParameterSet Set = uiHelper.GetRecentBrush(type, false, false);
				if (Set == null)
					return false;

				// The set returned by GetRecentBrush is disposed once the action has run, whether
				// it succeeded or not.
				bool result = hclFrame.ExecuteSetAction(45820, Set);
				Set.Dispose();
				Set = null;
				return result;
			}
			else if (type == 6)
			{
				// Auto fill is offered only when GetSelectedChartForm returns something other than
				// -1; otherwise the method falls through to false.
				if (uiHelper.GetSelectedChartForm() != -1)
				{
					return HclApp.ActorManager.Run(
						"MarkerFillAuto", this.Marker);	// 自动填充
				}
			}

			// Reached for index 5, any index above 6 or below 0, and index 6 when the chart-form
			// check fails.
			return false;
		}
	}

	/// <summary>
	/// 图表格标记填充——纯色填充——前景色框标题
	/// </summary>
	class MarkerFillZoneHeaderColorActor : ObjectPropertyActors.ZL.FillZoneHeaderColorActor
	{
		// Nothing.
	}

	/// <summary>
	/// 图表格标记填充——纯色填充——颜色拾取器
	/// </summary>
	class MarkerFillColorActor : ObjectPropertyActors.ZL.FillColorActor
	{
		// Nothing.
	}

	/// <summary>
	/// 图表格标记填充——纯色填充——标准颜色列表
	/// </summary>
	class MarkerFillColorListActor : ObjectPropertyActors.ZL.FillColorListActor
	{
		// Nothing.
	}

	/// <summary>
	/// 图表格标记填充——纯色填充——纯色笔刷
	/// </summary>
	class MarkerSolidBrushActor : ObjectPropertyActors.ZL.SolidBrushActor
	{
		// Nothing.
	}

	/// <summary>
	/// 图表格标记填充——渐变——预设列表
	/// </summary>
	class MarkerGradientPresetListActor : HclSelectEditableActor
	{
		// Nothing.
	}

	/// <summary>
	/// 图表格标记填充——渐变——预设类型
	/// </summary>
	class MarkerFillGradationListActor : ObjectPropertyActors.ZL.FillGradationListActor
	{
		public MarkerFillGradationListActor()
		{
			ParameterType = HclAppModule.ParameterType.GRADIENT_STYLE_MARKER;
		}
	}

	/// <summary>
	/// 图表格标记填充——渐变——渐变角度
	/// </summary>
	class MarkerGradientBrushAngleActor : ObjectPropertyActors.ZL.GradientBrushAngleActor
	{
		protected override HncParameterSetModule.HncParameterSet OnGetParameterSet(double value)
		{
			// Builds a nested set holding the angle as a float, attaches it under its own key and
			// sets a second value to 2 in the outer set.
			HncParameterSetModule.HncParameterSet brushSet = new HncParameterSetModule.HncParameterSet(this.SetId);
			HncParameterSetModule.HncParameterSet lineangleSet = new HncParameterSetModule.HncParameterSet(0x8011);
			lineangleSet.SetFloat(0xA002, 10, (float)value);
			brushSet.SetItemSet(0xA004, lineangleSet);
			brushSet.SetUInt(0xA002, 6, 2);
			// Only the nested set is disposed here; the outer set is returned undisposed to the
			// caller.
			lineangleSet.Dispose();
			lineangleSet = null;
			return brushSet;
		}
	}

	
	/// <summary>
	/// 图表格标记填充——渐变——断点参数
	/// </summary>
	class MarkerGradientStopActor : ObjectPropertyActors.ZL.GradientStopActor
	{
		public MarkerGradientStopActor()
		{
			// Pins the gradient-stop action to the same number the tab actor sends brushes with.
			actionId = 45820;
		}
	}

	/// <summary>
	/// 图表格标记填充——图案——图案列表
	/// </summary>
	class MarkerFillHatchListActor : ObjectPropertyActors.ZL.FillHatchListActor
	{
		// Nothing.
	}

	/// <summary>
	/// 图表格标记填充——图案——前景颜色列表
	/// </summary>
	class MarkerHatchForegroundColorListActor : ObjectPropertyActors.ZL.HatchForegroundColorListActor
	{
		// Nothing.
	}

	/// <summary>
	/// 图表格标记填充——图案——背景颜色列表
	/// </summary>
	class MarkerHatchBackgroundColorListActor : ObjectPropertyActors.ZL.HatchBackgroundColorListActor
	{
		// Nothing.
	}

	/// <summary>
	/// 图表格标记填充——图案——前景透明度
	/// </summary>
	class MarkerHatchForegroundAlphaActor : ObjectPropertyActors.ZL.HatchForegroundAlphaActor
	{
		// Nothing.
	}

	/// <summary>
	/// 图表格标记填充——图案——背景透明度
	/// </summary>
	class MarkerHatchBackgroundAlphaActor : ObjectPropertyActors.ZL.HatchBackgroundAlphaActor
	{
		// Nothing.
	}

	/// <summary>
	/// 图表格标记填充——图片和纹理——选择纹理列表
	/// </summary>
	class MarkerFillTextureListActor : ObjectPropertyActors.ZL.FillTextureListActor
	{
		protected override HncParameterSetModule.HncParameterSet OnGetParameterSet(int groupIndex, int itemIndex)
		{
			// The group index is not used; only the item index within the group goes into the set.
			HncParameterSetModule.HncParameterSet Set = new HncParameterSetModule.HncParameterSet(2150);
			// 设置组内条目序号
			Set.SetUInt(0x7001, 9, itemIndex);
			return Set;
		}
	}

	/// <summary>
	/// 图表格标记填充——图片和纹理——平铺类型
	/// </summary>
	class MarkerImageTileWidgetSetActor : ImageTileWidgetSetActor
	{
		public MarkerImageTileWidgetSetActor()
		{
			// Both image widget actors use the marker fill action number in place of their base
			// value.
			actionID = 45820;
		}
	}

	/// <summary>
	/// 图表格标记填充——图片和纹理——样式类型
	/// </summary>
	class MarkerImageStretchWidgetSetActor : ImageStretchWidgetSetActor
	{
		public MarkerImageStretchWidgetSetActor()
		{
			actionID = 45820;
		}
	}

	/// <summary>
	/// 图表格标记填充——图片和纹理——透明度
	/// </summary>
	class MarkerFillImageTransparencyActor : ObjectPropertyActors.ZL.FillImageTransparencyActor
	{
		// Nothing.
	}

	/// <summary>
	/// 图表格标记填充——无填充
	/// </summary>
	class MarkerFillEmptyActor : HclActors.HclFrameActor
	{
		/// <summary>
		/// Chooses which shape of set OnRun builds; nothing in this class sets it to true, so a
		/// subclass has to.
		/// </summary>
		protected bool isOutline = false;

		/// <summary>
		/// 实现运行回调
		/// </summary>
		/// <param name="args">传入的事件参数</param>
		/// <returns>执行成功与否的标志</returns>
		protected override bool OnRun(Hnc.Controls.RunEventArgs args)
		{
			if (args == null)
				return false;

			HclFrame xHclFrame = HclApp.Instance.Current;
			if (xHclFrame == null)
				return false;

			HncParameterSetModule.HncParameterSet paramSet = new HncParameterSetModule.HncParameterSet(this.SetId);
			// For an outline the zero value goes inside a nested set attached under a key;
			// otherwise it is written straight into the outer set.
			if (isOutline)
			{
				HncParameterSetModule.HncParameterSet outlineSet = new HncParameterSetModule.HncParameterSet(0xA00B);
				outlineSet.SetUInt(0xA002, 6, 0);
				paramSet.SetItemSet(0xA00B, outlineSet);
				outlineSet.Dispose();
				outlineSet = null;
			}
			else
			{
				paramSet.SetUInt(0xA002, 6, 0);
			}

			bool result = xHclFrame.ExecuteSetAction(this.ActionId, paramSet);
			paramSet.Dispose();
			paramSet = null;
			return result;
		}
	}

	/// <summary>
	/// 图表格标记填充——自动填充
	/// </summary>
	class MarkerFillAutoActor : HclActors.HclFrameActor
	{
		/// <summary>
		/// Selects which of two keys receives the value 1; MarkerLineAutoActor sets it to true.
		/// </summary>
		protected bool isPen = false;

		/// <summary>
		/// 实现运行回调
		/// </summary>
		/// <param name="args">传入的事件参数</param>
		/// <returns>执行成功与否的标志</returns>
		protected override bool OnRun(Hnc.Controls.RunEventArgs args)
		{
			if (args == null)
				return false;

			HclFrame xHclFrame = HclApp.Instance.Current;
			if (xHclFrame == null)
				return false;

			HncParameterSetModule.HncParameterSet paramSet = new HncParameterSetModule.HncParameterSet(this.SetId);
			// Exactly one key is written: the pen key when isPen is true, the fill key when it is
			// false.
			if (isPen)
			{
				paramSet.SetUInt(0xA004, 6, 1);
			}
			else
			{
				paramSet.SetUInt(0xA003, 6, 1);
			}

			bool result = xHclFrame.ExecuteSetAction(this.ActionId, paramSet);
			paramSet.Dispose();
			paramSet = null;
			return result;
		}
	}
	/// <summary>
	/// 图表格标记线条——自动线条
	/// </summary>
	class MarkerLineAutoActor : MarkerFillAutoActor
	{
		public MarkerLineAutoActor()
		{
			// Reuses the auto-fill run logic, switched to the pen key.
			isPen = true;
		}
	}

	// -------------------------------------------------------
	// 图表格-线条
	// -------------------------------------------------------

	/// <summary>
	/// 图表格标记线条——纯色轮廓——前景色框标题
	/// </summary>
	class MarkerOutlineZoneHeaderColorActor : ObjectPropertyActors.ZL.OutlineZoneHeaderColorActor
	{
		// Nothing.
	}

	/// <summary>
	/// 图表格标记线条——纯色轮廓——线条笔刷
	/// </summary>
	class MarkerOutlineSolidBrushActor : ObjectPropertyActors.ZL.OutlineSolidBrushActor
	{
		// Nothing.
	}

}
