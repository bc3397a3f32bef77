/*
 * Builds the rotation, scale and original-size settings for the selected shape and sends them to
 * the current frame. The number-field actors only convert the control's value into a parameter
 * set, dividing scale values by 100. ObjectSetRatioActor reads the current width and height values
 * through UIHelper, multiplies each by the ratio a subclass supplies from GetRatio, and runs its
 * action with both. RelativeOriginalSizeActor sends the state of a check box as 1 or 0.
 */
using System;
using System.Collections.Generic;
using Hnc.Controls;
using Hcl;
using Hcl.Actor;
using HncBaseModule;
using HncOfficeModule;

namespace Hcl.Actor.Shape
{
	/// <summary>
	/// 图片重设大小——旋转角度——执行器类
	/// </summary>
	class ObjectRotationActor : HclActors.HclNumberEditableActor
	{
		/// <summary>
		/// 重载功能函数
		/// 获取参数集合设置
		/// </summary>
		/// <param name="value">值</param>
		/// <returns>参数集合</returns>
		protected override HncParameterSetModule.HncParameterSet OnGetParameterSet(double value)
		{
			HncParameterSetModule.HncParameterSet Set = new HncParameterSetModule.HncParameterSet(this.SetId);
			// The rotation value is written unchanged as a float.
			Set.SetFloat(0xA007, 10, Convert.ToSingle(value));
			return Set;
		}
	}

	/// <summary>
	/// 图片重设大小——缩放宽度——执行器类
	/// </summary>
	class ShapeWidthRatioActor : HclActors.HclNumberEditableActor
	{
		/// <summary>
		/// 重载功能函数
		/// 获取参数集合设置
		/// </summary>
		/// <param name="value">值</param>
		/// <returns>参数集合</returns>
		protected override HncParameterSetModule.HncParameterSet OnGetParameterSet(double value)
		{
			HncParameterSetModule.HncParameterSet Set = new HncParameterSetModule.HncParameterSet(this.SetId);
			// The control's number is divided by 100 before it is sent, so 150 becomes 1.5.
			Set.SetFloat(0xA011, 10, Convert.ToSingle(value / 100));
			return Set;
		}
	}

	/// <summary>
	/// 图片重设大小——缩放高度——执行器类
	/// </summary>
	class ShapeHeightRatioActor : HclActors.HclNumberEditableActor
	{
		/// <summary>
		/// 重载功能函数
		/// 获取参数集合设置
		/// </summary>
		/// <param name="value">值</param>
		/// <returns>参数集合</returns>
		protected override HncParameterSetModule.HncParameterSet OnGetParameterSet(double value)
		{
			HncParameterSetModule.HncParameterSet Set = new HncParameterSetModule.HncParameterSet(this.SetId);
			// Same conversion as the width ratio, under the height key.
			Set.SetFloat(0xA012, 10, Convert.ToSingle(value / 100));
			return Set;
		}
	}

	/// <summary>
	/// 图片重设大小——缩放——执行器抽象类
	/// </summary>
	abstract class ObjectSetRatioActor : HclActors.HclFrameActor
	{
		/// <summary>
		/// 比例
		/// </summary>
		/// <returns>原图比例（决定缩放倍数）</returns>
		protected abstract float GetRatio();

		/// <summary>
		/// 实现运行回调
		/// </summary>
		/// <param name="args">传入的事件参数</param>
		/// <returns>执行成功与否的标志</returns>
		protected override bool OnRun(Hnc.Controls.RunEventArgs args)
		{
			if (args == null)
				return false;

			Hnc.Controls.Widgets.Button button = args.Sender as Hnc.Controls.Widgets.Button;
			if (button == null)
				return false;

			HclFrame hclFrame = HclApp.Instance.Current;
			if (hclFrame == null)
				return false;

			// 获取UI辅助类
			HclAppModule.UIHelper uiHelper = hclFrame.GetUIHelper();
			if (uiHelper == null)
				return false;

			// 获取宽度高度
			KeyValuePair<bool, float> keyWidth = uiHelper.GetValue(45534);
			KeyValuePair<bool, float> keyHeight = uiHelper.GetValue(45535);
			if (!keyWidth.Key || !keyHeight.Key)
				return false;

			// 计算输入值
			HncParameterSetModule.HncParameterSet valueSet = new HncParameterSetModule.HncParameterSet(this.SetId);
			// Example with a width value of 80 and the half-size ratio: 80 / 100 * 0.5 gives 0.4,
			// written under the same key the width ratio actor uses.
			valueSet.SetFloat(0xA011, 10, keyWidth.Value / 100 * this.GetRatio());
			valueSet.SetFloat(0xA012, 10, keyHeight.Value / 100 * this.GetRatio());

			// 执行
			bool result = hclFrame.ExecuteSetAction(this.ActionId, valueSet);
			valueSet.Dispose();
			valueSet = null;

			return result;
		}
	}

	/// <summary>
	/// 图片重设大小——设置大小50%——执行器类
	/// </summary>
	class ObjectSetHalfSizeActor : ObjectSetRatioActor
	{
		/// <returns>原图比例</returns>
		protected override float GetRatio()
		{
			return 0.5f;
		}
	}

	/// <summary>
	/// 图片重设大小——设置大小66%——执行器类
	/// </summary>
	class ObjectSetTwoThirdSizeActor : ObjectSetRatioActor
	{
		/// <returns>原图比例</returns>
		protected override float GetRatio()
		{
			// Two thirds is given as 0.666, so a width value of 100 is sent as 0.666 rather than
			// an exact third.
			return 0.666F;
		}
	}

	/// <summary>
	/// 图片重设大小——设置大小150%——执行器类
	/// </summary>
	class ObjectSetOneHalfSizeActor : ObjectSetRatioActor
	{
		/// <returns>原图比例</returns>
		protected override float GetRatio()
		{
			return 1.5F;
		}
	}

	/// <summary>
	/// 图片重设大小——设置大小200%——执行器类
	/// </summary>
	class ObjectSetDoubleSizeActor : ObjectSetRatioActor
	{
		/// <returns>原图比例</returns>
		protected override float GetRatio()
		{
			return 2F;
		}
	}

	/// <summary>
	/// 图片重设大小——相对原图大小——执行器类
	/// </summary>
	class RelativeOriginalSizeActor : HclActors.HclFrameActor
	{
		/// <summary>
		/// 实现运行回调
		/// </summary>
		/// <param name="args">传入的事件参数</param>
		/// <returns>执行成功与否的标志</returns>
		protected override bool OnRun(Hnc.Controls.RunEventArgs args)
		{
			if (args == null)
				return false;

			// 获取运行控件对象
			Hnc.Controls.Widgets.Check check = args.Sender as Hnc.Controls.Widgets.Check;
			if (check == null)
				return false;

			HclFrame hclFrame = HclApp.Instance.Current;
			if (hclFrame == null)
				return false;

			// 参数集合
			HncParameterSetModule.HncParameterSet Set = new HncParameterSetModule.HncParameterSet(this.SetId);
			// The sender must be a Check whose IsChecked holds a value; checked sends 1 and
			// unchecked sends 0.
			Set.SetUInt(0xA010, 6, check.IsChecked.Value ? 1 : 0);

			bool result = hclFrame.ExecuteSetAction(this.ActionId, Set);
			Set.Dispose();
			Set = null;

			return result;
		}
	}
}
