/*
 * Adds visibility rules to checkable chart menu buttons. The base rule shows a widget only while
 * it is enabled. The axis, axis title, data label and grid button updaters instead copy the
 * visibility of the button's first child. The other classes keep the enabled-based rule, and the
 * two data label option updaters always report unchecked.
 */
using Hnc.Controls.Widgets;
using Hnc.Controls.Views;
using static Hnc.Controls.AttrType;

namespace Hcl.Updater.Chart
{
	/// <summary>
	/// 차트 메뉴의 Button visible
	/// </summary>
	class ChartVisibleUpdater : HclCheckableUpdater
	{
		/// <summary>
		/// IsEnabled true maps to Visible and false to Hide, so a disabled chart button disappears
		/// instead of staying on screen.
		/// </summary>
		protected override void OnVisible(Widget widget)
		{
			if (widget == null)
				return;

			if (widget.IsEnabled == true)
				widget.Visibility = Visibility.Visible;
			else
				widget.Visibility = Visibility.Hide;
		}
	}

	class ChartAxisButtonUpdater : ChartVisibleUpdater
	{
		/// <summary>
		/// Only the first child counts. For example, if child 0 is hidden and child 1 is visible,
		/// the button is still hidden. A non-Button or a button without children keeps its current
		/// visibility.
		/// </summary>
		protected override void OnVisible(Widget widget)
		{
			Button button = widget as Button;
			if (button == null)
				return;

			if(button.Children.Count == 0)
				return;
			
			if (button.Children[0].Visibility == Visibility.Visible)
				widget.Visibility = Visibility.Visible;
			else
				widget.Visibility = Visibility.Hide;
		}
	}
	class ChartAxisTitleButtonUpdater : ChartVisibleUpdater
	{
		/// <summary>
		/// Follows the same first-child rule as ChartAxisButtonUpdater.
		/// </summary>
		protected override void OnVisible(Widget widget)
		{
			Button button = widget as Button;
			if (button == null)
				return;

			if (button.Children.Count == 0)
				return;

			if (button.Children[0].Visibility == Visibility.Visible)
				widget.Visibility = Visibility.Visible;
			else
				widget.Visibility = Visibility.Hide;
		}
	}
	class ChartTitleButtonUpdater : ChartVisibleUpdater
	{
	}
	class ChartDataLabelButtonUpdater : ChartVisibleUpdater
	{
		/// <summary>
		/// Follows the same first-child rule as ChartAxisButtonUpdater.
		/// </summary>
		protected override void OnVisible(Widget widget)
		{
			Button button = widget as Button;
			if (button == null)
				return;

			if (button.Children.Count == 0)
				return;

			if (button.Children[0].Visibility == Visibility.Visible)
				widget.Visibility = Visibility.Visible;
			else
				widget.Visibility = Visibility.Hide;
		}
	}
	class ChartGridButtonUpdater : ChartVisibleUpdater
	{
		/// <summary>
		/// Follows the same first-child rule as ChartAxisButtonUpdater.
		/// </summary>
		protected override void OnVisible(Widget widget)
		{
			Button button = widget as Button;
			if (button == null)
				return;

			if (button.Children.Count == 0)
				return;

			if (button.Children[0].Visibility == Visibility.Visible)
				widget.Visibility = Visibility.Visible;
			else
				widget.Visibility = Visibility.Hide;
		}
	}
	class ChartLegendButtonUpdater : ChartVisibleUpdater
	{
	}

	// 축
	class PrimaryHorizontalAxisUpdater : ChartVisibleUpdater
	{
	}
	class PrimaryVerticalAxisUpdater : ChartVisibleUpdater
	{
	}
	class SecondaryHorizontalAxisUpdater : ChartVisibleUpdater
	{
	}
	class SecondaryVerticalAxisUpdater : ChartVisibleUpdater
	{
	}
	// 축 제목
	class PrimaryHorizontalAxisTitleUpdater : ChartVisibleUpdater
	{
	}
	class PrimaryVerticalAxisTitleUpdater : ChartVisibleUpdater
	{
	}
	class SecondaryHorizontalAxisTitleUpdater : ChartVisibleUpdater
	{
	}
	class SecondaryVerticalAxisTitleUpdater : ChartVisibleUpdater
	{
	}
	// 차트 제목
	class ChartTitleNoneUpdater : ChartVisibleUpdater
	{
	}
	class ChartTitleTopUpdater : ChartVisibleUpdater
	{
	}
	class ChartTitleCenteredOverlayUpdater : ChartVisibleUpdater
	{
	}
	// 데이터 레이블
	class ChartDataLabelNoneUpdater : ChartVisibleUpdater
	{
		/// <summary>
		/// Returns false whatever the frame state is, so this option never shows a check mark.
		/// </summary>
		protected override bool OnIsChecked()
		{
			return false;
		}
	}

	class ChartDataLabelShowUpdater : ChartVisibleUpdater
	{
		/// <summary>
		/// Returns false whatever the frame state is, so this option never shows a check mark.
		/// </summary>
		protected override bool OnIsChecked()
		{
			return false;
		}
	}
	
	// 눈금선
	class PrimaryHorizontalMajorGridUpdater : ChartVisibleUpdater
	{
	}
	class PrimaryVertivalMajorGridUpdater : ChartVisibleUpdater
	{
	}
	class PrimaryHorizontalMinorGridUpdater : ChartVisibleUpdater
	{
	}
	class PrimaryVertivalMinorGridUpdater : ChartVisibleUpdater
	{
	}
	class SecondaryHorizontalMajorGridUpdater : ChartVisibleUpdater
	{
	}
	class SecondaryVertivalMajorGridUpdater : ChartVisibleUpdater
	{
	}
	class SecondaryHorizontalMinorGridUpdater : ChartVisibleUpdater
	{
	}
	class SecondaryVertivalMinorGridUpdater : ChartVisibleUpdater
	{
	}
    // 범례
	class ChartLegendNoneUpdater : ChartVisibleUpdater
	{
	}
	class ChartLegendRightUpdater : ChartVisibleUpdater
	{
	}
	class ChartLegendTopUpdater : ChartVisibleUpdater
	{
	}
	class ChartLegendLeftUpdater : ChartVisibleUpdater
	{
	}
	class ChartLegendBottomUpdater : ChartVisibleUpdater
	{
	}
}
