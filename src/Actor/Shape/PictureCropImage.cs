/*
 * Builds crop parameter sets for the selected picture, from either a number field for one side or
 * a button that moves all four sides at once. Each side actor reads the shape's transformation set
 * through UIHelper, takes the total width or height and the crop already on the opposite side, and
 * returns null when the new value plus that crop would exceed the total. The two button actors add
 * a fixed step of 36000 to every side crop found in the transformation set and send the result
 * with ExecuteSetAction. Only the increase actor checks the summed crops against the shape size
 * before sending.
 */
using System;
using Hnc.Controls;
using Hnc.Controls.Views;
using Hnc.Controls.Widgets;
using Hcl;
using Hcl.Actor;

namespace Hcl.Actor.Shape
{
	/// <summary>
	/// 图片裁剪——左侧——执行器类
	/// </summary>
	internal class PictureCropLeftActor : HclActors.HclNumberEditableActor
	{
		/// <summary>
		/// 重载功能函数
		/// 获取参数集合设置
		/// </summary>
		/// <param name="value">值</param>
		/// <returns>参数集合</returns>
		protected override HncParameterSetModule.HncParameterSet OnGetParameterSet(double value)
		{
			HclFrame hclFrame = HclApp.Instance.Current;
			if (hclFrame == null)
				return null;

			HclAppModule.UIHelper uiHelper = hclFrame.GetUIHelper();
			if (uiHelper == null)
				return null;

			// 获得形状的宽度
			HncParameterSetModule.HncParameterSet shapeSet = uiHelper.GetTransformationSet();
			if (shapeSet == null)
				return null;

			// Total width of the shape; the left and right crops together may not exceed it.
			float fTotalWidth = shapeSet.GetFloat(0xA00A);
			float fRight = 0f;
			// A missing right crop counts as 0, so the left value is then checked against the full
			// width alone.
			if (shapeSet.ItemExist(0xA00E))
			{
				fRight = shapeSet.GetFloat(0xA00E);
			}
			shapeSet = null;

			//裁剪控件的值
			float fLeft = Convert.ToSingle(value);
			// The value is refused by returning null if left plus right exceeds the width; with
			// width 100000 and right 30000, a left of 80000 gives 110000 and is refused, while
			// 70000 gives exactly 100000 and passes.
			HncParameterSetModule.HncParameterSet Set = new HncParameterSetModule.HncParameterSet(this.SetId);

			//边界检查
			if ((fLeft + fRight) > fTotalWidth)
				return null;

			// Only the left crop key is written; the other sides are left unchanged by this set.
			Set.SetFloat(0xA00C, 10, fLeft);
			return Set;
		}

	}
	/// <summary>
	/// 图片裁剪——顶端——执行器类
	/// </summary>
	internal class PictureCropTopActor : HclActors.HclNumberEditableActor
	{
		/// <summary>
		/// 重载功能函数
		/// 获取参数集合设置
		/// </summary>
		/// <param name="value">值</param>
		/// <returns>参数集合</returns>
		protected override HncParameterSetModule.HncParameterSet OnGetParameterSet(double value)
		{
			HclFrame hclFrame = HclApp.Instance.Current;
			if (hclFrame == null)
				return null;

			HclAppModule.UIHelper uiHelper = hclFrame.GetUIHelper();
			if (uiHelper == null)
				return null;

			// 获得形状的高度
			HncParameterSetModule.HncParameterSet shapeSet = uiHelper.GetTransformationSet();
			if (shapeSet == null)
				return null;

			// Total height of the shape, the limit for top plus bottom crop.
			float fTotalHeight = shapeSet.GetFloat(0xA00B);
			float fBottom = 0f;
			if (shapeSet.ItemExist(0xA00F))
			{
				fBottom = shapeSet.GetFloat(0xA00F);
			}
			shapeSet = null;

			//裁剪控件的值
			float fTop = Convert.ToSingle(value);
			HncParameterSetModule.HncParameterSet Set = new HncParameterSetModule.HncParameterSet(this.SetId);

			//边界检查
			if (fTop + fBottom > fTotalHeight)
				return null;

			// With height 50000 and bottom 20000, any top above 30000 returns null before this
			// line is reached.
			Set.SetFloat(0xA00D, 10, fTop);
			return Set;
		}

	}
	/// <summary>
	/// 图片裁剪——右侧——执行器类
	/// </summary>
	internal class PictureCropRightActor : HclActors.HclNumberEditableActor
	{
		/// <summary>
		/// 重载功能函数
		/// 获取参数集合设置
		/// </summary>
		/// <param name="value">值</param>
		/// <returns>参数集合</returns>
		protected override HncParameterSetModule.HncParameterSet OnGetParameterSet(double value)
		{
			HclFrame hclFrame = HclApp.Instance.Current;
			if (hclFrame == null)
				return null;

			HclAppModule.UIHelper uiHelper = hclFrame.GetUIHelper();
			if (uiHelper == null)
				return null;

			// 获得形状的宽度
			HncParameterSetModule.HncParameterSet shapeSet = uiHelper.GetTransformationSet();
			if (shapeSet == null)
				return null;

			// Mirrors the left actor: the right value is checked against the width minus any
			// existing left crop.
			float fTotalWidth = shapeSet.GetFloat(0xA00A);
			float fLeft = 0f;
			if (shapeSet.ItemExist(0xA00C))
			{
				fLeft = shapeSet.GetFloat(0xA00C);
			}
			shapeSet = null;

			//裁剪控件的值
			float fRight = Convert.ToSingle(value);
			HncParameterSetModule.HncParameterSet Set = new HncParameterSetModule.HncParameterSet(this.SetId);

			//边界检查
			if (fRight + fLeft > fTotalWidth)
				return null;

			// Only the right crop key is written.
			Set.SetFloat(0xA00E, 10, fRight);
			return Set;
		}

	}
	/// <summary>
	/// 图片裁剪——底部——执行器类
	/// </summary>
	internal class PictureCropBottomActor : HclActors.HclNumberEditableActor
	{
		/// <summary>
		/// 重载功能函数
		/// 获取参数集合设置
		/// </summary>
		/// <param name="value">值</param>
		/// <returns>参数集合</returns>
		protected override HncParameterSetModule.HncParameterSet OnGetParameterSet(double value)
		{
			HclFrame hclFrame = HclApp.Instance.Current;
			if (hclFrame == null)
				return null;

			HclAppModule.UIHelper uiHelper = hclFrame.GetUIHelper();
			if (uiHelper == null)
				return null;

			// 获得形状的高度
			HncParameterSetModule.HncParameterSet shapeSet = uiHelper.GetTransformationSet();
			if (shapeSet == null)
				return null;

			// Mirrors the top actor: the bottom value is checked against the height minus any
			// existing top crop.
			float fTotalHeight = shapeSet.GetFloat(0xA00B);
			float fTop = 0f;
			if (shapeSet.ItemExist(0xA00D))
			{
				fTop = shapeSet.GetFloat(0xA00D);
			}
			shapeSet = null;

			//裁剪控件的值
			HncParameterSetModule.HncParameterSet Set = new HncParameterSetModule.HncParameterSet(this.SetId);
			float fBottom = Convert.ToSingle(value);

			//边界检查
			if (fTop + fBottom > fTotalHeight)
				return null;

			// Only the bottom crop key is written.
			Set.SetFloat(0xA00F, 10, fBottom);
			return Set;
		}

	}

	/// <summary>
	/// 图片裁剪——统一减小——执行器类
	/// </summary>
	class PictureCropAllDecreaseActor : HclActors.HclFrameActor
	{
		/// <summary>
		/// 实现运行回调
		/// </summary>
		/// <param name="args">传入的事件参数</param>
		/// <returns>执行成功与否的标志</returns>
		protected override bool OnRun(Hnc.Controls.RunEventArgs args)
		{
			// The sender must be a Button; any other sender ends the run with false.
			Button button = args.Sender as Button;
			if (button == null)
				return false;

			HclFrame hclFrame = HclApp.Instance.Current;
			if (hclFrame == null)
				return false;

			HclAppModule.UIHelper uiHelper = hclFrame.GetUIHelper();
			if (uiHelper == null)
				return false;

			// 获得形状宽度高度
			HncParameterSetModule.HncParameterSet shapeSet = uiHelper.GetTransformationSet();
			if (shapeSet == null)
				return false;

			float fTotalHeight = shapeSet.GetFloat(0xA00B);
			float fTotalWidth = shapeSet.GetFloat(0xA00A);

			// 裁剪自身的值
			float fHorzStep = -36000;
			float fVertStep = -36000;
			HncParameterSetModule.HncParameterSet Set = new HncParameterSetModule.HncParameterSet(this.SetId);

			float fLeft = 0;
			// A side is written into the set only when the transformation set already holds a crop
			// for it; absent sides stay out of the set.
			if (shapeSet.ItemExist(0xA00C))
			{
				fLeft = shapeSet.GetFloat(0xA00C);
				fLeft = fLeft + fHorzStep;
				Set.SetFloat(0xA00C, 10, fLeft);
			}

			float fTop = 0;
			if (shapeSet.ItemExist(0xA00D))
			{
				fTop = shapeSet.GetFloat(0xA00D);
				fTop = fTop + fVertStep;
				Set.SetFloat(0xA00D, 10, fTop);
			}

			float fRight = 0;
			if (shapeSet.ItemExist(0xA00E))
			{
				fRight = shapeSet.GetFloat(0xA00E);
				fRight = fRight + fHorzStep;
				Set.SetFloat(0xA00E, 10, fRight);
			}

			float fBottom = 0;
			if (shapeSet.ItemExist(0xA00F))
			{
				fBottom = shapeSet.GetFloat(0xA00F);
				fBottom = fBottom + fVertStep;
				Set.SetFloat(0xA00F, 10, fBottom);
			}

			// The set is disposed after the action; shapeSet is only dropped, not disposed.
			bool result = hclFrame.ExecuteSetAction(this.ActionId, Set);
			shapeSet = null;
			Set.Dispose();
			Set = null;
			return result;
		}
	}
	/// <summary>
	/// 图片裁剪——统一增大——执行器类
	/// </summary>
	class PictureCropAllIncreaseActor : HclActors.HclFrameActor
	{
		/// <summary>
		/// 实现运行回调
		/// </summary>
		/// <param name="args">传入的事件参数</param>
		/// <returns>执行成功与否的标志</returns>
		protected override bool OnRun(Hnc.Controls.RunEventArgs args)
		{
			Button button = args.Sender as Button;
			if (button == null)
				return false;

			HclFrame hclFrame = HclApp.Instance.Current;
			if (hclFrame == null)
				return false;

			HclAppModule.UIHelper uiHelper = hclFrame.GetUIHelper();
			if (uiHelper == null)
				return false;

			// 获得形状宽度高度
			HncParameterSetModule.HncParameterSet shapeSet = uiHelper.GetTransformationSet();
			if (shapeSet == null)
				return false;

			float fTotalHeight = shapeSet.GetFloat(0xA00B);
			float fTotalWidth = shapeSet.GetFloat(0xA00A);

			// 裁剪自身的值
			float fHorzStep = 36000;
			float fVertStep = 36000;
			HncParameterSetModule.HncParameterSet Set = new HncParameterSetModule.HncParameterSet(this.SetId);

			float fLeft = 0;
			if (shapeSet.ItemExist(0xA00C))
			{
				fLeft = shapeSet.GetFloat(0xA00C);
				fLeft = fLeft + fHorzStep;
				Set.SetFloat(0xA00C, 10, fLeft);
			}

			float fTop = 0;
			if (shapeSet.ItemExist(0xA00D))
			{
				fTop = shapeSet.GetFloat(0xA00D);
				fTop = fTop + fVertStep;
				Set.SetFloat(0xA00D, 10, fTop);
			}

			float fRight = 0;
			if (shapeSet.ItemExist(0xA00E))
			{
				fRight = shapeSet.GetFloat(0xA00E);
				fRight = fRight + fHorzStep;
				Set.SetFloat(0xA00E, 10, fRight);
			}

			float fBottom = 0;
			if (shapeSet.ItemExist(0xA00F))
			{
				fBottom = shapeSet.GetFloat(0xA00F);
				fBottom = fBottom + fVertStep;
				Set.SetFloat(0xA00F, 10, fBottom);
			}

			//边界检查
			if ((fLeft + fRight) > fTotalWidth || (fTop + fBottom) > fTotalHeight)
			{
				shapeSet = null;
				Set.Dispose();
				Set = null;
				return false;
			}

			// Reached only when both summed pairs stay within the shape's width and height.
			bool result = hclFrame.ExecuteSetAction(this.ActionId, Set);
			shapeSet = null;
			Set.Dispose();
			Set = null;
			return result;
		}
	}
}
