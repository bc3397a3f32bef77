/*
 * Maps each picture-effect number field to one key of a new parameter set, with one actor class
 * per effect parameter. Every class builds a set with its SetId, writes the control's value under
 * its own key and returns the set for the base number-editable actor to use. All but the angle
 * actor write the value as an integer through Convert.ToInt32, which rounds halves to the nearest
 * even number, so 2.5 becomes 2 and 3.5 becomes 4. The angle actor writes a float, so fractional
 * degrees reach the set unchanged.
 */
using System;

namespace Hcl.Actor.Shape
{
	/// <summary>
	/// 立体格子尺寸 执行器类
	/// </summary>
	class PictureEffectPatchWorkGridSizeActor : HclActors.HclNumberEditableActor
	{
		protected override HncParameterSetModule.HncParameterSet OnGetParameterSet(double value)
		{
			HncParameterSetModule.HncParameterSet set = new HncParameterSetModule.HncParameterSet(this.SetId);
			// Grid size is sent as an integer; a value of 7.6 arrives as 8.
			set.SetUInt(0xA008, 6, Convert.ToInt32(value));
			return set;
		}
	}
	/// <summary>
	/// 胶片颗粒尺寸 执行器类
	/// </summary>
	class PictureEffectFilmGrainSizeActor : HclActors.HclNumberEditableActor
	{
		protected override HncParameterSetModule.HncParameterSet OnGetParameterSet(double value)
		{
			HncParameterSetModule.HncParameterSet set = new HncParameterSetModule.HncParameterSet(this.SetId);
			// Same conversion as the grid size, under a different key.
			set.SetUInt(0xA00A, 6, Convert.ToInt32(value));
			return set;
		}
	}
	/// <summary>
	/// 缩放效果 执行器类
	/// </summary>
	class PictureEffectScalingActor : HclActors.HclNumberEditableActor
	{
		protected override HncParameterSetModule.HncParameterSet OnGetParameterSet(double value)
		{
			HncParameterSetModule.HncParameterSet set = new HncParameterSetModule.HncParameterSet(this.SetId);
			// The scaling value is rounded to an integer, so fractional steps from the control are
			// lost.
			set.SetUInt(0xA00B, 6, Convert.ToInt32(value));
			return set;
		}
	}
	/// <summary>
	/// 微调效果 执行器类
	/// </summary>
	class PictureEffectDetailActor : HclActors.HclNumberEditableActor
	{
		protected override HncParameterSetModule.HncParameterSet OnGetParameterSet(double value)
		{
			HncParameterSetModule.HncParameterSet set = new HncParameterSetModule.HncParameterSet(this.SetId);
			// Detail value, rounded to an integer before it is written.
			set.SetUInt(0xA00C, 6, Convert.ToInt32(value));
			return set;
		}
	}
	/// <summary>
	/// 平滑边缘参数 执行器类
	/// </summary>
	class PictureEffectSmoothnessActor : HclActors.HclNumberEditableActor
	{
		protected override HncParameterSetModule.HncParameterSet OnGetParameterSet(double value)
		{
			HncParameterSetModule.HncParameterSet set = new HncParameterSetModule.HncParameterSet(this.SetId);
			// Smoothness value, rounded to an integer before it is written.
			set.SetUInt(0xA00D, 6, Convert.ToInt32(value));
			return set;
		}
	}
	/// <summary>
	/// 偏移量参数 执行器类
	/// </summary>
	class PictureEffectDistanceActor : HclActors.HclNumberEditableActor
	{
		protected override HncParameterSetModule.HncParameterSet OnGetParameterSet(double value)
		{
			HncParameterSetModule.HncParameterSet set = new HncParameterSetModule.HncParameterSet(this.SetId);
			// Distance value, rounded to an integer before it is written.
			set.SetUInt(0xA00E, 6, Convert.ToInt32(value));
			return set;
		}
	}
	/// <summary>
	/// 方向效果参数 执行器类
	/// </summary>
	class PictureEffectAngleActor : HclActors.HclNumberEditableActor
	{
		protected override HncParameterSetModule.HncParameterSet OnGetParameterSet(double value)
		{
			HncParameterSetModule.HncParameterSet set = new HncParameterSetModule.HncParameterSet(this.SetId);
			// The only actor here that writes a float, so an angle such as 12.5 is kept exactly as
			// 12.5.
			set.SetFloat(0xA00F, 10, Convert.ToSingle(value));
			return set;
		}
	}
	/// <summary>
	/// 印刷频率参数 执行器类
	/// </summary>
	class PictureEffectPrintOutFrequencyActor : HclActors.HclNumberEditableActor
	{
		protected override HncParameterSetModule.HncParameterSet OnGetParameterSet(double value)
		{
			HncParameterSetModule.HncParameterSet set = new HncParameterSetModule.HncParameterSet(this.SetId);
			// Print frequency, rounded to an integer before it is written.
			set.SetUInt(0xA010, 6, Convert.ToInt32(value));
			return set;
		}
	}
	/// <summary>
	/// 鲜艳半径参数 执行器类
	/// </summary>
	class PictureEffectWaterColorRadiusActor : HclActors.HclNumberEditableActor
	{
		protected override HncParameterSetModule.HncParameterSet OnGetParameterSet(double value)
		{
			HncParameterSetModule.HncParameterSet set = new HncParameterSetModule.HncParameterSet(this.SetId);
			// Radius value, rounded to an integer before it is written.
			set.SetUInt(0xA011, 6, Convert.ToInt32(value));
			return set;
		}
	}
	/// <summary>
	/// 彩色笔擦画笔大小参数 执行器类
	/// </summary>
	class PictureEffectBrushSizeActor : HclActors.HclNumberEditableActor
	{
		protected override HncParameterSetModule.HncParameterSet OnGetParameterSet(double value)
		{
			HncParameterSetModule.HncParameterSet set = new HncParameterSetModule.HncParameterSet(this.SetId);
			// Brush size, rounded to an integer; the sketch brush size below uses a different key.
			set.SetUInt(0xA012, 6, Convert.ToInt32(value));
			return set;
		}
	}
	/// <summary>
	/// 草图效果画笔大小参数 执行器类
	/// </summary>
	class PictureEffectSketchBrushSizeActor : HclActors.HclNumberEditableActor
	{
		protected override HncParameterSetModule.HncParameterSet OnGetParameterSet(double value)
		{
			HncParameterSetModule.HncParameterSet set = new HncParameterSetModule.HncParameterSet(this.SetId);
			// Sketch brush size, written under its own key, separate from the colour-pencil brush
			// size.
			set.SetUInt(0xA015, 6, Convert.ToInt32(value));
			return set;
		}
	}
	/// <summary>
	/// 柔化效果黑白边缘区域柔化参数 执行器类
	/// </summary>
	class PictureEffectSoftnessActor : HclActors.HclNumberEditableActor
	{
		protected override HncParameterSetModule.HncParameterSet OnGetParameterSet(double value)
		{
			HncParameterSetModule.HncParameterSet set = new HncParameterSetModule.HncParameterSet(this.SetId);
			// Softness value, rounded to an integer before it is written.
			set.SetUInt(0xA016, 6, Convert.ToInt32(value));
			return set;
		}
	}
	/// <summary>
	/// 柔化效果边缘信息参数 执行器类
	/// </summary>
	class PictureEffectWarmthActor : HclActors.HclNumberEditableActor
	{
		protected override HncParameterSetModule.HncParameterSet OnGetParameterSet(double value)
		{
			HncParameterSetModule.HncParameterSet set = new HncParameterSetModule.HncParameterSet(this.SetId);
			// Value rounded to an integer and written under the last key in this group.
			set.SetUInt(0xA017, 6, Convert.ToInt32(value));
			return set;
		}
	}
}
