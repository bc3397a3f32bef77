/*
 * Declares text-art outline actors that reuse their base classes and change at most one setting in
 * a constructor. The gradient-stop actor replaces the action it sends with 45714, and the two
 * gradation-list actors share one base class and differ only in the ParameterType they assign.
 */
using Hnc.Controls;
using Hcl;
using Hcl.Actor;
using HncBaseModule;
using HncOfficeModule;

namespace Hcl.Actor.Shape
{
	/// <summary>
	/// 艺术字线条——渐变轮廓——渐变轮廓渐变角度
	/// </summary>
	class TextOutlineGradientBrushAngleActor : ObjectPropertyActors.ZL.OutlineGradientBrushAngleActor
	{
		// Nothing.
	}

	/// <summary>
	/// 艺术字线条——渐变轮廓——预设渐变
	/// </summary>
	class TextOutlineGradientPresetListActor : ObjectPropertyActors.ZL.GradientPresetListActor
	{
		// Nothing.
	}

	/// <summary>
	/// 艺术字线条——渐变轮廓——颜色参数
	/// </summary>
	class TextOutlineGradientStopActor : ObjectPropertyActors.ZL.OutlineGradientStopActor
	{
		public TextOutlineGradientStopActor()
		{
			// Replaces the base action number, so stops edited here are sent with this action.
			ActionId = 45714;
		}
	}

	/// <summary>
	/// 艺术字轮廓——渐变轮廓——属性——渐变样式列表
	/// </summary>
	class TextOutlineGradientListActor : ObjectPropertyActors.ZL.OutlineGradationListActor
	{
		public TextOutlineGradientListActor()
		{
			// Same base class as the direction actor below; only the parameter type differs.
			ParameterType = HclAppModule.ParameterType.LINE_GRADATION_STYLE;
		}
	}
	    
	/// <summary>
	/// 艺术字轮廓——渐变轮廓——属性——渐变方向
	/// </summary>
	class TextOutlineGradientDirectionActor : ObjectPropertyActors.ZL.OutlineGradationListActor
	{
		public TextOutlineGradientDirectionActor()
		{
			// Picks the gradient-direction parameter type for the same list base class.
			ParameterType = HclAppModule.ParameterType.ET_OUTLINE_GRADIENT;
		}
	}

	/// <summary>
	/// 艺术字线条——线条参数——端点类型
	/// </summary>
	class TextPenCapActor : ObjectPropertyActors.ZL.PenCapActor
	{
		// Nothing.
	}

	/// <summary>
	/// 艺术字线条——线条参数——转角类型
	/// </summary>
	class TextPenJoinActor : ObjectPropertyActors.ZL.PenJoinActor
	{
		// Nothing.
	}

	/// <summary>
	/// 艺术字线条——线条参数——复合类型
	/// </summary>
	class TextLineCompoundListActor : ObjectPropertyActors.ZL.LineCompoundListActor
	{
		// Nothing.
	}
}
