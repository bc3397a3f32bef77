/*
 * Refreshes the marker line-style controls held in a Linear container. The pen type from
 * GetPenBrushType picks the mode: type 0 collapses every child, the Invisible type shows the
 * controls with fixed values, and any other type fills them from the pen info set that
 * GetParameterSet returns. Each control is found by name anywhere in the subtree, and a control
 * whose item is missing from the set is shown as undetermined, with index -1 or IsDontCare.
 */
using Hnc.Controls.Widgets;
using Hnc.Controls.Panels;
using HclEngineWrapper;
using HncParameterSetModule;

namespace Hcl.Updater.Shape
{
	class MarkerLineStyleUpdater : MarkerLineTabUpdater
	{
		protected override void OnUpdate( Hnc.Controls.Widgets.Widget widget , int flag )
		{
			if ( null == widget )
			{
				return;
			}

			Linear linear = widget as Linear;
			if ( null == linear )
			{
				return;
			}

			HclFrame currentFrame = HclApp.Instance.Current;
			if ( null == currentFrame )
			{
				return;
			}

			HclAppModule.UIHelper uiHelper = currentFrame.GetUIHelper();
			if ( null == uiHelper )
			{
				return;
			}

			// Pen type 0 hides the controls and returns before any parameter set is read.
			int penType = GetPenBrushType();
			bool bInvisible = false;
			if ( penType == 0 )
			{
				foreach ( Hnc.Controls.Widgets.Widget child in linear.Children )
				{
					(child as Hnc.Controls.Views.View).Visibility = Hnc.Controls.AttrType.Visibility.Collapsed; 
				}
				return;
			}
			else if ( penType == (int)HclAppModule.LineStyleType.Invisible )
			{
				bInvisible = true;
			}

			// Every other type, including -1 from a failed lookup, makes all children visible
			// again, undoing an earlier collapse.
			foreach ( Hnc.Controls.Widgets.Widget child in linear.Children )
			{
				(child as Hnc.Controls.Views.View).Visibility = Hnc.Controls.AttrType.Visibility.Visible;
			}

			HncParameterSetModule.HncParameterSet set = GetParameterSet();
			// The invisible branches below never read the set, so a null set is tolerated only
			// then; otherwise the method stops with the controls visible but unchanged.
			if ( false == bInvisible && null == set )
			{
				return;
			}
			
			Hnc.Controls.Widgets.Combo dashListCombo = linear.Find( "IDC_DashStyleCombo" , true ) as Hnc.Controls.Widgets.Combo;
			if ( null != dashListCombo )
			{
				if ( bInvisible )
				{
					dashListCombo.SelectedIndex = 1;
				}
				else if ( set.ItemExist( ParamID.PenBrushInfoSetItemSet_DashStyle ) )//특수선
				{
					// The stored dash style is shifted by one, so a stored 0 selects item 1, the
					// same item the invisible case picks.
					dashListCombo.SelectedIndex = set.GetUInt( ParamID.PenBrushInfoSetItemSet_DashStyle ) + 1;
				}
				else
				{
					dashListCombo.SelectedIndex = -1;
				}
			}

			//펜굵기
			Hnc.Controls.Widgets.SpinCombo penWidthSpin = linear.Find( "IDC_ShapeLinePenWidth" , true ) as Hnc.Controls.Widgets.SpinCombo;
			if ( null != penWidthSpin )
			{
				if (  bInvisible )
				{
					penWidthSpin.Value = 9525;
				}
				else if ( set.ItemExist( ParamID.PenBrushInfoSetItemSet_PenThickness ) )
				{
					penWidthSpin.Value = set.GetFloat( ParamID.PenBrushInfoSetItemSet_PenThickness );
					// Reassigns the same value.
					penWidthSpin.Value = penWidthSpin.Value;
				}
				else
				{
					penWidthSpin.IsDontCare = true;
				}
			}

			Hnc.Controls.Widgets.Combo linecap = linear.Find( "IDC_PenCapCombo" , true ) as Hnc.Controls.Widgets.Combo;
			if ( null != linecap )
			{
				if ( bInvisible )
				{
					linecap.SelectedIndex = 1;
				}
				else if ( set.ItemExist( ParamID.PenBrushInfoSetItemSet_LineEndCap ) )
				{
					// Stored end cap values are used directly as combo positions.
					linecap.SelectedIndex = set.GetUInt( ParamID.PenBrushInfoSetItemSet_LineEndCap );
				}
				else
				{
					linecap.SelectedIndex = -1;
				}
			}

			Hnc.Controls.Widgets.Combo lineJoinStyleCombo = linear.Find( "IDC_LineJoinStyleCombo" , true ) as Hnc.Controls.Widgets.Combo;
			if ( null != lineJoinStyleCombo )
			{
				if ( bInvisible )
				{
					lineJoinStyleCombo.SelectedIndex = 0;
				}
				else if ( set.ItemExist( ParamID.PenBrushInfoSetItemSet_LineEndJoin ) )
				{
					int[] convertValue = { 2, 0, 1 };
					// Stored join values are remapped through {2, 0, 1}: a stored 0 selects item
					// 2, 1 selects item 0 and 2 selects item 1.
					lineJoinStyleCombo.SelectedIndex = convertValue[set.GetUInt( ParamID.PenBrushInfoSetItemSet_LineEndJoin )];
				}
				else
				{
					lineJoinStyleCombo.SelectedIndex = -1;
				}
			}

			Hnc.Controls.Widgets.Combo compound = linear.Find( "IDC_LineCompoundListCombo" , true ) as Hnc.Controls.Widgets.Combo;
			if ( null != compound )
			{
				if ( bInvisible )
				{
					compound.SelectedIndex = 0;
				}
				else if ( set.ItemExist( ParamID.PenBrushInfoSetItemSet_CompoundLine ) )
				{
					// Compound line values also map one to one onto combo positions.
					compound.SelectedIndex = set.GetUInt( ParamID.PenBrushInfoSetItemSet_CompoundLine );
				}
				else
				{
					compound.SelectedIndex = -1;
				}
			}
		}
	}
}
