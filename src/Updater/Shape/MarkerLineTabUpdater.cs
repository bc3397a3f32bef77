/*
 * Base for the marker line updaters. GetParameterSet finds the marker's pen info set by walking
 * MarkerInfo, ShapeBrushInfoSet and PenInfoSet, and GetPenBrushType reads the line style combo
 * value from that set's LineEndProperty child, falling back to the MarkerInfo set's MarkerPenBrush
 * item when no pen set exists. Subclasses such as MarkerLineStyleUpdater call both to decide what
 * to show.
 */
using HncParameterSetModule;
using HclEngineWrapper;

namespace Hcl.Updater.Shape
{
	class MarkerLineTabUpdater : LineTabUpdater
	{
		protected HncParameterSetModule.HncParameterSet GetParameterSet()
		{
			HclFrame frame = HclApp.Instance.Current;
			if ( null == frame )
				return null;
			HclAppModule.UIHelper helper = frame.GetUIHelper();
			if ( null == helper )
				return null;
			HncParameterSetModule.HncParameterSet set = helper.GetParameterSet( HclAppModule.ParameterType.MarkerInfo , -1 , -1 );
			if ( null == set )
				return null;

			// Null is returned unless both the brush set item and its pen set item exist.
			if ( set.ItemExist( ParamID.MarkerInfoSetItemSet_ShapeBrushInfoSet ) )
			{
				HncParameterSetModule.HncParameterSet childSet = set.GetItemSet( ParamID.MarkerInfoSetItemSet_ShapeBrushInfoSet );
				if ( childSet.ItemExist( ParamID.ShapeBrushInfoSetItemSet_PenInfoSet ) )
				{
					HncParameterSetModule.HncParameterSet penInfoSet = childSet.GetItemSet( ParamID.ShapeBrushInfoSetItemSet_PenInfoSet );
					return penInfoSet;
				}
			}
			return null;
		}

		protected override int GetPenBrushType()
		{
			HncParameterSetModule.HncParameterSet set = GetParameterSet();
			if ( null == set )
			{
				HclFrame frm = HclApp.Instance.Current;
				if ( null != frm )
				{
					HclAppModule.UIHelper helper = frm.GetUIHelper();
					if ( null != helper )
					{
						HncParameterSetModule.HncParameterSet paramSet = helper.GetParameterSet( HclAppModule.ParameterType.MarkerInfo , -1 , -1 );
						if ( paramSet != null )
						{
							// With no pen set, a MarkerPenBrush value of 1 reports the Invisible
							// style; any other value, a missing item, frame or helper gives -1.
							if ( paramSet.ItemExist( ParamID.MarkerInfoSetItemSet_MarkerPenBrush) && paramSet.GetInt( ParamID.MarkerInfoSetItemSet_MarkerPenBrush )  == 1 )
							{
								return (int)HclAppModule.LineStyleType.Invisible;
							}
							else
							{
								return -1;
							}
							
						}
					}
				}
				return -1;
			}

			if ( false == set.ItemExist( ParamID.PenBrushInfoSetItemSet_LineEndProperty ) )
				return -1;

			HncParameterSetModule.HncParameterSet childSet = set.GetItemSet( ParamID.PenBrushInfoSetItemSet_LineEndProperty );
			if ( null == childSet )
				return -1;

			if ( false == childSet.ItemExist( ParamID.LineEndPropertyItemSet_ComboEnum ) )
				return -1;

			int pentype = childSet.GetInt( ParamID.LineEndPropertyItemSet_ComboEnum );
			// Invisible and 4 trade places here: a stored Invisible is reported as 4 and a stored
			// 4 as Invisible, while other values pass through unchanged.
			if ( pentype == (int)HclAppModule.LineStyleType.Invisible )
			{
				pentype = 4;
			}
			else if ( pentype == 4 )
			{
				pentype = (int)HclAppModule.LineStyleType.Invisible;
			}
			return pentype;
		}
	}
}
