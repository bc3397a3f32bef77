/*
 * Abstract base updater that copies a color stored in the application properties onto a
 * ColorButton widget. The constructor fixes which property key is read. Each OnUpdate stops early
 * when the widget, current frame or UI helper is missing, or when the widget is not a ColorButton.
 * Otherwise it disables the widget when OnIsEnabled returns false, or converts the parameter set
 * stored under the key into ColorInfo.
 */
using Hnc.Controls;
using Hnc.Controls.Widgets;

namespace Hcl.Updater
{
    /// <summary>
    /// 전경색과 배경색의 공용 프로퍼티를 지원하는 Updater이다.
    /// </summary>
    internal abstract class ColorButtonUpdater : HclUpdater
    {
        #region 멤버 변수
        /// <summary>
        /// Key of the application property that holds the color; it is set once in the constructor.
        /// </summary>
        private HclAppProperty.Key globalColorKey;
        #endregion

        #region 생성자
        public ColorButtonUpdater(HclAppProperty.Key globalColorKey)
        {
            this.globalColorKey = globalColorKey;
        }
        #endregion

        #region 오버라이딩
        /// <summary>
        /// Updater를 수행한다.
        /// </summary>
        /// <param name="widget">Updater에게 갱신을 요청한 위젯</param>
        protected override void OnUpdate(Widget widget, int flag)
        {
            if (widget == null)
                return;

			HclFrame frame = HclApp.Instance.Current;
			if (frame == null)
				return;

			HclAppModule.UIHelper uiHelper = frame.GetUIHelper();
			if (uiHelper == null)
				return;

            ColorButton colorButton = null;
            if (widget is ColorButton)
                colorButton = widget as ColorButton;

            if (colorButton == null)
                return;

            // Disabling returns before the property is read, so a disabled button keeps its
            // previous ColorInfo.
            if (OnIsEnabled() == false)
            {
                widget.IsEnabled = false;
                return;
            }

            HncParameterSetModule.HncParameterSet colorParameterSet = HclApp.Instance.AppProperty.GetProperty(globalColorKey) as HncParameterSetModule.HncParameterSet;

            ColorInfo colorInfo = Hnc.Office.Util.ParameterSetUtil.ToColorInfo(colorParameterSet);
			colorButton.ColorInfo = colorInfo;
        }
        #endregion
    }
}
