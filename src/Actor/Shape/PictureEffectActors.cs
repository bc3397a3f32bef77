/*
 * Pairs each shape effect option actor with a picture actor for the same effect. Each
 * Shape*OptionDlgActor opens the object property pane on the drawing tab at one effect zone:
 * shadow, reflection, glow, soft edge, bevel or 3D rotation. Each Picture* counterpart inherits
 * its Shape* actor unchanged, so picture commands also land on the drawing tab. The file also
 * holds picture recolor, brightness and contrast galleries that set a ParameterType for their base
 * class. It also declares a color picker bound to PICTURE_FILL, empty reset actors, and an actor
 * that opens the correction zone of the picture tab.
 */
using HclEngineWrapper;
using HclAppModule;
using Hnc.Controls.Widgets;
using Hnc.Controls.Views;
using Hnc.Controls;

namespace Hcl.Actor.Shape
{
    class ShapeShadowOptionDlgActor : ObjectPropertyActors.ObjectPropertyWorkspaceBaseActor
    {
        /// <summary>
        /// Only TabIndex and ZoneId are set here. DetailTabId and DetailTabIndex keep the values
        /// the base class gives them, whereas the picture-tab actors clear those two explicitly.
        /// </summary>
        public ShapeShadowOptionDlgActor()
        {
            TabIndex = (int)Hwp.HWPDLG_TAB__OBJECT_PROPERTY.__OBJECT_PROPERTY__DRAWING;
            ZoneId = "IDC_Shadow";
        }
    }
}

namespace Hcl.Actor.Picture 
{
    /// <summary>
    /// Adds nothing, so it opens the shadow zone of the drawing tab exactly as
    /// ShapeShadowOptionDlgActor does.
    /// </summary>
    class PictureShadowOptionDlgActor : Hcl.Actor.Shape.ShapeShadowOptionDlgActor
    {
    }
}

namespace Hcl.Actor.Shape
{
    class ShapeReflectionOptionDlgActor : ObjectPropertyActors.ObjectPropertyWorkspaceBaseActor
    {
        public ShapeReflectionOptionDlgActor()
        {
            TabIndex = (int)Hwp.HWPDLG_TAB__OBJECT_PROPERTY.__OBJECT_PROPERTY__DRAWING;
            ZoneId = "IDC_Reflection";
        }
    }
}

namespace Hcl.Actor.Picture 
{
    class PictureReflectionOptionDlgActor : Hcl.Actor.Shape.ShapeReflectionOptionDlgActor
    {
    }
}

namespace Hcl.Actor.Shape
{
    class ShapeGlowOptionDlgActor : ObjectPropertyActors.ObjectPropertyWorkspaceBaseActor
    {
        public ShapeGlowOptionDlgActor()
        {
            TabIndex = (int)Hwp.HWPDLG_TAB__OBJECT_PROPERTY.__OBJECT_PROPERTY__DRAWING;
            ZoneId = "IDC_Glow";
        }
    }
}

namespace Hcl.Actor.Picture 
{
    class PictureGlowOptionDlgActor : Hcl.Actor.Shape.ShapeGlowOptionDlgActor
    {
    }
}

namespace Hcl.Actor.Shape
{
    class ShapeSoftEdgeOptionDlgActor : ObjectPropertyActors.ObjectPropertyWorkspaceBaseActor
    {
        public ShapeSoftEdgeOptionDlgActor()
        {
            TabIndex = (int)Hwp.HWPDLG_TAB__OBJECT_PROPERTY.__OBJECT_PROPERTY__DRAWING;
            ZoneId = "IDC_SoftEdge";
        }
    }
}

namespace Hcl.Actor.Picture 
{
    class PictureSoftEdgeOptionDlgActor : Hcl.Actor.Shape.ShapeSoftEdgeOptionDlgActor
    {
    }
}

namespace Hcl.Actor.Shape
{
    class ShapeBevelOptionDlgActor : ObjectPropertyActors.ObjectPropertyWorkspaceBaseActor
    {
        public ShapeBevelOptionDlgActor()
        {
            TabIndex = (int)Hwp.HWPDLG_TAB__OBJECT_PROPERTY.__OBJECT_PROPERTY__DRAWING;
            ZoneId = "IDC_Bevel";
        }
    }
}

namespace Hcl.Actor.Picture
{
    class PictureBevelOptionDlgActor : Hcl.Actor.Shape.ShapeBevelOptionDlgActor
    {
    } 
}

namespace Hcl.Actor.Shape
{
    class ShapeRotation3DOptionDlgActor : ObjectPropertyActors.ObjectPropertyWorkspaceBaseActor
    {
        public ShapeRotation3DOptionDlgActor()
        {
            TabIndex = (int)Hwp.HWPDLG_TAB__OBJECT_PROPERTY.__OBJECT_PROPERTY__DRAWING;
            ZoneId = "IDC_Rotation3D";
        }
    }
}

namespace Hcl.Actor.Picture 
{
    class PictureRotation3DOptionDlgActor : Hcl.Actor.Shape.ShapeRotation3DOptionDlgActor
    {
    }

    class PictureRecolorListActor : HclSelectEditableActor
    {
        /// <summary>
        /// ParameterType matters only when the base class builds the set, which this class allows
        /// only for groups other than 0.
        /// </summary>
        public PictureRecolorListActor()
        {
            ParameterType = HclAppModule.ParameterType.ET_RECOLOR;
        }

        /// <summary>
        /// IDC_Default gives 0 and IDC_Duotone gives 1. Any other id, including null, falls through
        /// the switch and gives -1.
        /// </summary>
        protected override int OnGetGroupIndex(string id)
        {
            switch (id)
            {
                case "IDC_Default":
                    return 0;

                case "IDC_Duotone":
                    return 1;
            }

            return -1;
        }

        /// <summary>
        /// Group 0 entries are fixed actions that need no parameter set, so null is returned for
        /// them.
        /// </summary>
        protected override HncParameterSetModule.HncParameterSet OnGetParameterSet(int groupIndex, int itemIndex)
        { 
            if(groupIndex == 0)
                return null;

            return base.OnGetParameterSet(groupIndex, itemIndex);
        }

        /// <summary>
        /// In group 0, items 0, 1 and 2 pick the black, grayscale and sepia recolor actions, and
        /// any other item gives -1. Every other group, -1 included, uses the user-defined recolor
        /// action together with the set from OnGetParameterSet. For example, duotone item 3 gives
        /// AK_PICTURE_RECOLOR_USERDEF.
        /// </summary>
        protected override int OnGetActionId(int groupIndex, int itemIndex)
        { 
            if(groupIndex == 0)
            {
                switch(itemIndex)
                {
                    case 0:
                        return (int)HwpCtrl.Hwp3002_ActionID.AK_PICTURE_RECOLOR_BLACK;

                    case 1:
                        return (int)HwpCtrl.Hwp3002_ActionID.AK_PICTURE_RECOLOR_GRAYSCALE;

                    case 2:
                        return (int)HwpCtrl.Hwp3002_ActionID.AK_PICTURE_RECOLOR_SEPIA;

                    default:
                        return -1;
                }
            }

            return (int)HwpCtrl.Hwp3002_ActionID.AK_PICTURE_RECOLOR_USERDEF;
        }
    }

    internal class RecolorNoneActor:HclParamActor
    { 
    }

    class PictureOtherColorListActor : ColorPickerActor
    {
        /// <summary>
        /// Binds the color picker to the PICTURE_FILL property key.
        /// </summary>
        public PictureOtherColorListActor()
            : base(HclAppProperty.Key.PICTURE_FILL)
        {
        }
    }

    internal class RepaintTransparentActor : HclParamActor
    { 
    }

    class PictureBrightnessListActor : HclSelectEditableActor
    {
        public PictureBrightnessListActor()
        {
            ParameterType = HclAppModule.ParameterType.ET_BRIGHTNESS;
        }

        /// <summary>
        /// IDC_Light gives 0 and IDC_Dark gives 1. Any other id, including null, gives -1.
        /// </summary>
        protected override int OnGetGroupIndex(string id)
        {
            switch (id)
            {
                case "IDC_Light":
                    return 0;

                case "IDC_Dark":
                    return 1;
            }

            return -1;
        }
    }

    internal class BrightnessNoneActor : HclParamActor
    {
    }

    class PictureContrastListActor : HclSelectEditableActor
    {
        public PictureContrastListActor()
        {
            ParameterType = HclAppModule.ParameterType.ET_CONTRAST;
        }

        /// <summary>
        /// IDC_High gives 0 and IDC_Low gives 1. Any other id, including null, gives -1.
        /// </summary>
        protected override int OnGetGroupIndex(string id)
        {
            switch (id)
            {
                case "IDC_High":
                    return 0;

                case "IDC_Low":
                    return 1;
            }

            return -1;
        }
    }

    internal class ContrastNoneActor : HclParamActor
    {
    }

    class PictureEffectOptionDlgActor : Hcl.Actor.Shape.ObjectPropertyActors.ObjectPropertyWorkspaceBaseActor
    {
        /// <summary>
        /// Opens the picture tab at the IDC_Correction zone, with an empty detail tab id and detail
        /// index -1.
        /// </summary>
        public PictureEffectOptionDlgActor()
        {
            TabIndex = (int)Hwp.HWPDLG_TAB__OBJECT_PROPERTY.__OBJECT_PROPERTY__PICTURE;
            ZoneId = "IDC_Correction";
            DetailTabId = "";
            DetailTabIndex = -1;
        }
    }
}
