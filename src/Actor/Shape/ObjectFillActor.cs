using Hnc.Controls;
using Hcl;
using Hcl.Actor;
using HncBaseModule;
using HncOfficeModule;

namespace Hcl.Actor.Shape
{
	/// <summary>
	/// 艺术字填充——渐变——预设渐变列表
	/// </summary>
	class TextFillGradationListActor : FillGradationListActor
	{
		public TextFillGradationListActor()
		{
			ParameterType = HclAppModule.ParameterType.ET_GRADIENT;
		}
	}
	/// <summary>
	/// 艺术字填充——渐变——预设渐变选项
	/// </summary>
	class TextFillGradationOptionDlgActor : FillGradationOptionDlgActor
	{
		public TextFillGradationOptionDlgActor()
		{
			// DetailTabIndex picks the section inside the IDC_Fill zone. Across these word art
			// actors, gradient uses 2, hatch 3 and texture 4.
			TabIndex = 2;
			ZoneId = "IDC_Fill";
			DetailTabId = "IDC_Fill";
			DetailTabIndex = (int)HclEngineWrapper.Hwp.HWPDLG_TAB_FILL.__FILL__GRADATION;
		}
	}
	/// <summary>
	/// 艺术字填充——图案——图案列表
	/// </summary>
	class TextFillHatchListActor : FillHatchListActor
	{
		// Nothing.
	}
	/// <summary>
	/// 艺术字填充——图片或纹理——选择纹理列表
	/// </summary>
	class TextFillTextureListActor : FillTextureListActor
	{
		// Nothing.
	}
	/// <summary>
	/// 艺术字填充——图片或纹理——插入图片选项
	/// </summary>
	class TextFillTextureOptionDlgActor : ObjectPropertyActors.ObjectPropertyWorkspaceBaseActor
	{
		public TextFillTextureOptionDlgActor()
		{
			TabIndex = 2;
			ZoneId = "IDC_Fill";
			DetailTabId = "IDC_Fill";
			DetailTabIndex = (int)HclEngineWrapper.Hwp.HWPDLG_TAB_FILL.__FILL__TEXTURE;
		}
	}
	/// <summary>
	/// 艺术字填充——纯色——填充颜色
	/// </summary>
	class TextFillSolidBrushActor : ObjectPropertyActors.ZL.SolidBrushActor
	{
		// Nothing.
	}
	/// <summary>
	/// 艺术字填充——纯色——线条颜色
	/// </summary>
	class TextOutlineSolidBrushActor : ObjectPropertyActors.ZL.OutlineSolidBrushActor
	{
		// Nothing.
	}
	/// <summary>
	/// 艺术字填充——渐变——渐变角度
	/// </summary>
	class TextFillGradientBrushAngleActor : ObjectPropertyActors.ZL.GradientBrushAngleActor
	{
		// Nothing.
	}
	/// <summary>
	/// 艺术字填充——渐变——预设渐变
	/// </summary>
	class TextGradientPresetListActor : ObjectPropertyActors.ZL.GradientPresetListActor
	{
		// Nothing.
	}
	/// <summary>
	/// 艺术字填充——图案——前景颜色列表
	/// </summary>
	class TextHatchForegroundColorListActor : ObjectPropertyActors.ZL.HatchForegroundColorListActor
	{
		// Nothing.
	}
	/// <summary>
	/// 艺术字填充——图案——前景透明度
	/// </summary>
	class TextHatchForegroundAlphaActor : ObjectPropertyActors.ZL.HatchForegroundAlphaActor
	{
		// Nothing.
	}
	/// <summary>
	/// 艺术字填充——图案——背景颜色列表
	/// </summary>
	class TextHatchBackgroundColorListActor : ObjectPropertyActors.ZL.HatchBackgroundColorListActor
	{
		// Nothing.
	}
	/// <summary>
	/// 艺术字填充——图案——背景透明度
	/// </summary>
	class TextHatchBackgroundAlphaActor : ObjectPropertyActors.ZL.HatchBackgroundAlphaActor
	{
		// Nothing.
	}
	/// <summary>
	/// 艺术字填充——图片或纹理——透明度
	/// </summary>
	class TextFillImageTransparencyActor : ObjectPropertyActors.ZL.FillImageTransparencyActor
	{
		// Nothing.
	}
}
