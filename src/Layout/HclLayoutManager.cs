/*
 * Manages the normal and print-preview layouts of a single frame and the layout type that is
 * active. Each layout is created lazily: UpdateLayout builds the active one if it does not exist
 * yet, then updates it. Normal layout updates are chosen by a bit mask, while preview updates
 * always run in full. Dispose releases both layouts and clears Frame, and a second call does
 * nothing.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace Hcl.Layout
{
    /// <summary>
    /// 프레임윈도우에 표시되는 레이아웃들을 관리하는 클래스.
    /// </summary>
    public class HclLayoutManager
    {
        #region ctor & dtor
        /// <summary>
        /// 새 HclLayoutManager 클래스의 인스턴스를 초기화합니다.
        /// </summary>
        /// <param name="frame">프레임 윈도우 객체</param>
        public HclLayoutManager(HclFrame frame)
        {
            // The frame is shared by the layouts, which receive this manager when they are
            // created.
            this.Frame = frame;
        }

        /// <summary>
        /// 모든 리소스를 정리하는 Dispose
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// Dispose Pattern 적용
        /// </summary>
        /// <param name="disposing"></param>
        public void Dispose(bool disposing)
        {
            // The disposed flag makes repeated calls do nothing. Dispose(false) only sets the
            // flag.
            if (disposed)
            {
                return;
            }

            if (disposing)
            {
                // dispose code
                if (normalLayout != null)
                {
                    normalLayout.Dispose();
                    normalLayout = null;
                }
                if (previewLayout != null)
                {
                    previewLayout.Dispose();
                    previewLayout = null;
                }
                // After disposal Frame is null, so any later call that reaches the frame window
                // would fail.
                Frame = null;
            }

            disposed = true;
        }
        #endregion

        #region public members
        /// <summary>
        /// 현재 활성화 되어 있는 레이아웃의 타입을 반환합니다.
        /// </summary>
        public Define.HclDef.FrameLayout GetActiveLayoutType()
        {
            return this.activeLayoutType;
        }

        /// <summary>
        /// 현재 활성화 되어 있는 레이아웃의 타입을 지정합니다.
        /// </summary>
        /// <param name="layoutType">레이아웃 타입</param>
        public void SetActiveLayout(Define.HclDef.FrameLayout layoutType)
        {
            // The type is stored before UpdateLayout so that its lazy creation builds the newly
            // requested layout.
            this.activeLayoutType = layoutType;

            UpdateLayout(-1);

            // Context menus on the tool box and menu bar are on in Normal and off in PreviewPrint.
            // Any other type leaves them as they were.
            switch (layoutType)
            {
                case Define.HclDef.FrameLayout.Normal:
                    Frame.FrameWindow.ToolBoxPanel.SetShowContextMenu(true);
                    Frame.FrameWindow.MenuBar.SetShowContextMenu(true);
                    break;
                case Define.HclDef.FrameLayout.PreviewPrint:
                    Frame.FrameWindow.ToolBoxPanel.SetShowContextMenu(false);
                    Frame.FrameWindow.MenuBar.SetShowContextMenu(false);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 레이아웃을 초기화합니다.
        /// </summary>
        /// <param name="layoutType">레이아웃 타입</param>
        /// <returns>레이아웃 초기화 성공 여부</returns>
        public bool InitLayout(Define.HclDef.FrameLayout layoutType)
        {
            // Returns true only when this call created the layout. It returns false when the
            // layout already exists or the type is unknown.
            bool result = false;

            switch (layoutType)
            {
                case Define.HclDef.FrameLayout.Normal:
                    if (normalLayout == null)
                    {
                        // 기본 레이아웃 초기화
                        normalLayout = new HclNormalLayout(this);
                        normalLayout.InitLayout();
                        // The workspace manager is attached after InitLayout, using the frame
                        // window that owns this manager.
                        normalLayout.SetWorkspaceManager(Frame.FrameWindow.WorkspaceManager);
                        result = true;
                    }
                    break;
                case Define.HclDef.FrameLayout.PreviewPrint:
                    if (previewLayout == null)
                    {
                        // 인쇄미리보기 레이아웃 초기화
                        previewLayout = new HclPreviewLayout(this);
                        previewLayout.InitLayout();
                        result = true;
                    }
                    break;
                default:
                    break;
            }
            return result;
        }

        /// <summary>
        /// 프레임윈도우 크기가 조절될 때마다 각각의 레이아웃을 업데이트합니다.
        /// </summary>
        public void UpdateLayout()
        {
            // Passing -1 sets every bit, so every update step in the active layout runs.
            UpdateLayout(-1);
        }

        /// <summary>
        /// 레이아웃을 업데이트합니다.
        /// </summary>
        /// <param name="updateType">업데이트 옵션</param>
        public void UpdateLayout(int updateType)
        {
            // 요청 레이아웃
            if (GetLayout(GetActiveLayoutType()) == null)
            {
                // Creation is tried only when the active layout is missing. An unknown type stays
                // null and neither branch below runs.
                InitLayout(GetActiveLayoutType());
            }

            switch (GetActiveLayoutType())
            {
                case Define.HclDef.FrameLayout.Normal:
                    UpdateLayoutNormal(updateType);
                    break;
                case Define.HclDef.FrameLayout.PreviewPrint:
                    UpdateLayoutPrintPreview(updateType);
                    break;
            }
        }

        /// <summary>
        /// 기본 레이아웃을 업데이트합니다.
        /// </summary>
        /// <param name="updateType">업데이트 옵션</param>
        public void UpdateLayoutNormal(int updateType)
        {
            if (normalLayout != null)
            {
                // Each bit chooses one step, and the steps combine. For example, updateType 3
                // refreshes the sheet tabs and the input bar, 1 refreshes only the tabs, and -1
                // runs all of them.
                if ((updateType & 1) != 0)
                {
                    normalLayout.SheetTabView.UpdateSheetTab();
                }
                if ((updateType & 2) != 0)
                {
                    // The value starts as true and is passed by reference to the property read,
                    // then mapped to Visible or Collapsed.
                    bool eqBar = true;
                    HclApp.Instance.AppProperty.GetProperty((uint)Define.AppPropertyID.EquationInputBar, ref eqBar);
                    SetEqViewVisibility(eqBar ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed);
                }
                if ((updateType & 4) != 0)
                {
                    bool statusBarVisible = true;
                    HclApp.Instance.AppProperty.GetProperty((uint)Define.AppPropertyID.StatusBar, ref statusBarVisible);
                    // The default status bar id is chosen before the status bar is shown or hidden
                    // from the property.
                    Frame.FrameWindow.StatusBarPanel.CurrentStatusBarId = "IDC_DefaultStatusBar";
                    Frame.FrameWindow.ShowStatusBar(statusBarVisible);
                }
                if ((updateType & 8) != 0)
                {
                    bool visibleTab = Frame.FrameProxy.GetSheetTabsVisibleFlag();
                    // The tab area and the two scroll bars are set only when the proxy's flag
                    // differs from the current value.
                    if (normalLayout.SheetTabView.EnableTabArea != visibleTab)
                    {
                        normalLayout.SheetTabView.EnableTabArea = visibleTab;
                    }
                }
                if ((updateType & 16) != 0)
                {
                    bool visibleH = Frame.FrameProxy.GetHScrollBarVisibleFlag();
                    if (normalLayout.SheetTabView.VisibleHorizScrollBar != visibleH)
                    {
                        normalLayout.SheetTabView.VisibleHorizScrollBar = visibleH;
                    }
                }
                if ((updateType & 32) != 0)
                {
                    bool visibleV = Frame.FrameProxy.GetVScrollBarVisibleFlag();
                    if (normalLayout.SheetTabView.VisibleVertScrollBar != visibleV)
                    {
                        normalLayout.SheetTabView.VisibleVertScrollBar = visibleV;
                    }
                }
                if ((updateType & 256) != 0)
                {
                    Frame.UpdateToolBox();
                }
                if ((updateType & 512) != 0)
                {
                    Frame.UpdateWorkspace();
                }
                if ((updateType & 1024) != 0)
                {
                    Frame.UpdateFloatingWorkspacePos();
                }
            }
        }

        /// <summary>
        /// 인쇄미리보기 레이아웃을 업데이트합니다.
        /// </summary>
        /// <param name="updateType">업데이트 옵션</param>
        public void UpdateLayoutPrintPreview(int updateType)
        {
            // The preview ignores updateType and always updates, becomes visible, switches to the
            // preview status bar, forces it on and takes focus.
            if (previewLayout != null)
            {
                previewLayout.UpdateLayout();
                previewLayout.Visibility = Visibility.Visible;
                Frame.FrameWindow.StatusBarPanel.CurrentStatusBarId = "IDC_PreviewStatusBar";
                Frame.FrameWindow.ShowStatusBar(true);
                previewLayout.SetFocus();
            }
        }
        #endregion

        #region getting/setting property
        /// <summary>
        /// 프레임 윈도우 객체를 반환합니다.
        /// </summary>
        public HclFrame Frame { get; private set; }

        /// <summary>
        /// 기본 레이아웃 객체를 반환합니다.
        /// </summary>
        public HclNormalLayout HclNormalLayout { get { return this.normalLayout; } }

        /// <summary>
        /// 인쇄미리보기 레이아웃 객체를 반환합니다.
        /// </summary>
        public HclPreviewLayout HclPreviewLayout { get { return this.previewLayout; } }

        /// <summary>
        /// 매개변수로 지정된 레이아웃을 반환합니다.
        /// </summary>
        /// <param name="layoutType">레이아웃 타입</param>
        /// <returns>반환된 레이아웃 객체</returns>
        public System.Windows.FrameworkElement GetLayout(Define.HclDef.FrameLayout layoutType)
        {
            // Returns null for a layout that has not been created yet, or for an unknown type.
            switch (layoutType)
            {
                case Define.HclDef.FrameLayout.Normal:
                    return normalLayout;
                case Define.HclDef.FrameLayout.PreviewPrint:
                    return previewLayout;
                default: break;
            }
            return null;
        }

        /// <summary>
        /// 입력중창 표시 유무
        /// </summary>
        /// <returns></returns>
        public Visibility GetEqViewVisibility()
        {
            // Reports Collapsed while the normal layout does not exist.
            if (normalLayout == null)
            {
                return Visibility.Collapsed;
            }
            return normalLayout.EqView.Visibility;
        }

        /// <summary>
        /// 입력중창 표시하기
        /// </summary>
        /// <param name="visibility"></param>
        public void SetEqViewVisibility(Visibility visibility)
        {
            if (normalLayout == null)
            {
                return;
            }
            normalLayout.SetEqViewVisibility(visibility);
        }

        /// <summary>
        /// 레이아웃 영역 사이즈 리턴하기
        /// </summary>
        /// <returns></returns>
        public Size GetViewAreaSize()
        {
            // Returns a size of 0 by 0 when the active layout has not been created.
            if (GetLayout(GetActiveLayoutType()) != null)
            {
                switch (GetActiveLayoutType())
                {
                    case Define.HclDef.FrameLayout.Normal:
                        return normalLayout.SheetTabView.ViewAreaSize;
                    case Define.HclDef.FrameLayout.PreviewPrint:
                        return previewLayout.ViewAreaSize;
                    default: break;
                }
            }
            return new Size(0, 0);
        }
        
        /// <summary>
        /// 레이아웃에 포커스를 줍니다.
        /// </summary>
        public void SetFocus()
        {
            // Focus goes to the active layout, and nothing happens for any other type.
            switch (GetActiveLayoutType())
            {
                case Define.HclDef.FrameLayout.Normal:
                    normalLayout.SetFocus();
                    break;
                case Define.HclDef.FrameLayout.PreviewPrint:
                    previewLayout.SetFocus();
                    break;
                default: break;
            }
        }
        #endregion

        #region member variables
        HclNormalLayout normalLayout;
        HclPreviewLayout previewLayout;
        /// <summary>
        /// Normal is active from construction, so the first UpdateLayout creates the normal layout.
        /// </summary>
        Define.HclDef.FrameLayout activeLayoutType = Define.HclDef.FrameLayout.Normal;

        // Flag: Has Dispose already been called?
        bool disposed = false;
        #endregion
    }
}
