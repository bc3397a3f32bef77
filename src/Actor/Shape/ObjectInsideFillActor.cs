/*
 * Defines actors that push fill and outline settings for shapes, text art and charts to the
 * current frame, mostly by building parameter sets and passing them to ExecuteSetAction.
 * SetTileStyleActor keeps its own actionID, which its text subclass replaces in its constructor,
 * while the chart actors run the inherited ActionId with no parameter set at all. The two empty
 * actors call the base execution first and clear a recent-brush or recent-pen property only when
 * it reports success. The other classes only set tab, zone, action or parameter-type values in
 * constructors, for their base classes to use.
 */
using Hnc.Controls;
using Hnc.Controls.Widgets;
using Hcl;
using Hcl.Actor;
using HncBaseModule;
using HncOfficeModule;

namespace Hcl.Actor.Shape
{
	/// <summary>
	/// 填充——图片或纹理——平铺设置
	/// </summary>
	class SetTileStyleActor : HclActors.HclFrameActor
	{
		/// <summary>
		/// Action sent by OnRun; it is a field rather than the inherited ActionId, so subclasses
		/// can overwrite it in their constructors, which run after this one and therefore win.
		/// </summary>
		protected int actionID = -1;

		public SetTileStyleActor()
		{
			actionID = 45448;
		}

		/// <summary>
		/// 实现运行回调
		/// </summary>
		/// <param name="args">传入的事件参数</param>
		/// <returns>执行成功与否的标志</returns>
		protected override bool OnRun(RunEventArgs args)
		{
			// Each guard returns false, so the run counts as failed and nothing is sent to the
			// frame.
			if (args == null)
				return false;

			HclFrame hclFrame = HclApp.Instance.Current;
			if (hclFrame == null)
				return false;

			// 获取运行控件对象
			Check check = args.Sender as Check;
			if (check == null)
				return false;

			// 参数集合
			HncParameterSetModule.HncParameterSet outPutSet = new HncParameterSetModule.HncParameterSet(this.SetId);
			HncParameterSetModule.HncParameterSet SubSet = new HncParameterSetModule.HncParameterSet(0x8013);
			// The sender must be a Check whose IsChecked holds a value, since .Value is read
			// directly; checked writes 1 and unchecked writes 0 into the nested set.
			SubSet.SetUInt(0xA00D, 6, check.IsChecked.Value ? 1 : 0);
			// The nested set is attached under its key before the outer set gets its own value;
			// OnRun sends only the outer set.
			outPutSet.SetItemSet(0xA006, SubSet);
			outPutSet.SetUInt(0xA002, 6, 3);

			bool result = hclFrame.ExecuteSetAction(this.actionID, outPutSet);
			// Both sets are disposed only after ExecuteSetAction has returned, because the call
			// takes outPutSet, which holds SubSet.
			SubSet.Dispose();
			SubSet = null;
			outPutSet.Dispose();
			outPutSet = null;

			return result;
		}
	}

	/// <summary>
	/// 艺术字填充——图片或纹理——平铺设置
	/// </summary>
	class SetTextTileStyleActor : SetTileStyleActor
	{
		public SetTextTileStyleActor()
		{
			// Runs the same tile-style logic as the base class but sends it with this action
			// number instead.
			actionID = 45715;
		}
	}

	/// <summary>
	/// 艺术字填充——图片或纹理——插入图片——伸展——偏移量
	/// </summary>
	class TextImageStretchWidgetSetActor : ImageStretchWidgetSetActor
	{
		public TextImageStretchWidgetSetActor()
		{
			// Overwrites the action number inherited from the base widget actor, so the same
			// offset logic is sent for text art.
			actionID = 45715;
		}
	}

	/// <summary>
	/// 艺术字填充——图片或纹理——插入图片——平铺——偏移量
	/// </summary>
	class TextImageTileWidgetSetActor : ImageTileWidgetSetActor
	{
		public TextImageTileWidgetSetActor()
		{
			actionID = 45715;
		}
	}

	/// <summary>
	/// 填充——参数样式列表
	/// </summary>
	class TextStyleListActor : HclSelectEditableActor
	{
		public TextStyleListActor()
		{
			ParameterType = HclAppModule.ParameterType.FILL_STYLE;
		}
	}
	/// <summary>
	/// 艺术字填充——图案——图案列表
	/// </summary>
	class TextFillHatchOptionDlgActor : ObjectPropertyActors.ObjectPropertyWorkspaceBaseActor
	{
		public TextFillHatchOptionDlgActor()
		{
			TabIndex = 2;
			ZoneId = "IDC_Fill";
			DetailTabId = "IDC_Fill";
			DetailTabIndex = (int)HclEngineWrapper.Hwp.HWPDLG_TAB_FILL.__FILL__HATCH;
		}
	}

	/// <summary>
	/// 艺术字填充——无填充最近执行的纯色笔刷
	/// </summary>
	class TextFillEmptyActor : ObjectPropertyActors.ZL.FillEmptyActor
	{
		protected override bool OnExecute(HncParameterSetModule.HncParameterSet set)
		{
			// The recent brush path is cleared only when the base execution reports success; a
			// failed run leaves it in place.
			bool result = base.OnExecute(set);
			if (result)
				HclApp.Instance.AppProperty.SetProperty(HclAppProperty.Key.RecentBrushPath, null);
			return result;
		}
	}

	/// <summary>
	/// 艺术字线条——无线条
	/// </summary>
	class TextOutlineEmptyActor : ObjectPropertyActors.ZL.OutlineEmptyActor
	{
		protected override bool OnExecute(HncParameterSetModule.HncParameterSet set)
		{
			bool result = base.OnExecute(set);
			// As with the fill version, the recent pen path is cleared only after a successful
			// base execution.
			if (result)
				HclApp.Instance.AppProperty.SetProperty(HclAppProperty.Key.RecentPenPath, null);
			return result;
		}
	}

	/// <summary>
	/// 图表类的填充
	/// </summary>
	class ChartFillAutoActor : HclActors.HclFrameActor
	{
		protected override bool OnRun(RunEventArgs args)
		{
			if (args == null)
				return false;

			HclFrame hclFrame = HclApp.Instance.Current;
			if (hclFrame == null)
				return false;

			// No parameter set is built here; the frame runs the inherited ActionId with null.
			return hclFrame.ExecuteSetAction(ActionId, null);
		}
	}

	/// <summary>
	/// 图表类的线条
	/// </summary>
	class ChartLineAutoActor : HclActors.HclFrameActor
	{
		protected override bool OnRun(RunEventArgs args)
		{
			if (args == null)
				return false;

			HclFrame hclFrame = HclApp.Instance.Current;
			if (hclFrame == null)
				return false;

			return hclFrame.ExecuteSetAction(ActionId, null);
		}
	}

	/// <summary>
	/// 艺术字效果——无标记效果执行器
	/// </summary>
	class TextEffectNoneActor : HclParamActor
	{
		public TextEffectNoneActor()
		{
			// Nothing.
		}		
	}
	/// <summary>
	/// 艺术字线条——纯色轮廓
	/// </summary>
	class TextOutlineOptionDlgActor : ObjectPropertyActors.ObjectPropertyWorkspaceBaseActor
	{
		public TextOutlineOptionDlgActor()
		{
			// Only TabIndex and ZoneId are set; unlike the fill dialog actors, no detail tab is
			// chosen.
			TabIndex = 2;
			ZoneId = "IDC_Line";
		}
	}

}
