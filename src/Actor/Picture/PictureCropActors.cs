/*
 * Declares three picture actors with no code of their own, so each behaves exactly as
 * HclParamActor does.
 */
using HclAppModule;
using Hnc.Controls;
using Hnc.Controls.Views;
using Hnc.Controls.Widgets;
using HncBaseModule;
using HclEngineWrapper;
using HncParameterSetModule;

namespace Hcl.Actor.Picture
{
    class EditPicHanPhotoActor : HclParamActor
    {
    }

    class PictureCropActor : HclParamActor
    { 
    }

    internal class ImagePathCropActor : HclParamActor
    {
    }
}
