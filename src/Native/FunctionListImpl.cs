using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using Hcl.Widgets;
using Hnc.Controls;
using Hnc.Controls.Widgets;
using WidgetBase = Hnc.Controls.Widgets.Widget;

namespace Hcl.Native
{
    /// <summary>
    /// 함수 목록의 자동화 유틸리티를 제공합니다.
    /// </summary>
    public class FunctionListImplAutomationPeer : FrameworkElementAutomationPeer
    {
        /// <summary>
        /// FunctionListImplAutomationPeer의 새 인스턴스를 초기화합니다.
        /// </summary>
        /// <param name="owner">파생 클래스.</param>
        public FunctionListImplAutomationPeer(FunctionListImpl owner)
            : base(owner)
        { }
        /// <summary>
        /// FunctionListImpl 클래스 네임을 가져옵니다.
        /// </summary>
        protected override string GetClassNameCore()
        {
            return "FunctionListImpl";
        }
        /// <summary>
        /// FunctionListImpl의 네임을 가져옵니다.
        /// </summary>
        protected override string GetNameCore()
        {
            return string.Empty;
        }
        /// <summary>
        /// FunctionListImpl의 자동화 컨트롤 타입을 가져옵니다.
        /// </summary>
        protected override AutomationControlType GetAutomationControlTypeCore()
        {
            return AutomationControlType.Pane;
        }
        /// <summary>
        /// FunctionListImpl의 자식 컴포넌트를 가져옵니다.
        /// </summary>
        protected override List<AutomationPeer> GetChildrenCore()
        {
            // Returns null rather than an empty list when there is no owner or there are no
            // children.
            var owner = Owner as FunctionListImpl;
            if (owner == null || owner.Children == null || owner.Children.Count < 1)
                return null;

            List<AutomationPeer> automationPeers = null;
            AutomationPeer peer = null;
            foreach (var child in owner.Children)
            {
                // Only UIElement children get peers, and children for which no peer is created are
                // skipped.
                if (child is UIElement)
                {
                    peer = UIElementAutomationPeer.CreatePeerForElement(child as UIElement);
                    if (peer != null)
                    {
                        // The list is allocated only once a peer exists, so the result stays null
                        // when no child yields a peer.
                        if (automationPeers == null)
                            automationPeers = new List<AutomationPeer>();
                        automationPeers.Add(peer);
                    }
                }
            }
            return automationPeers;
        }
    }

    /// <summary>
    /// 최근 실행한 명령 목록 위젯.
    /// </summary>
    public sealed class FunctionListImpl : StackPanel, IEventLocker, IDisposable
    {
        /// <summary>
        /// 생성자.
        /// </summary>
        public FunctionListImpl()
        {
            HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
            VerticalAlignment = System.Windows.VerticalAlignment.Stretch;
        }
        #region IDisposable 멤버

        /// <summary>
        /// 관리되지 않는 리소스를 해제하고 CLR관련 리소스를 해제합니다.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// 관리되지 않는 리소스를 해제하고 CLR관련 리소스를 해제합니다.
        /// </summary>
        /// <param name="disposing">모두 해제 여부.</param>
        private void Dispose(bool disposing)
        {
            if (disposed)
                return;

            if (disposing)
            {
                // ManagedObject 해제
                automationPeer = null;
            }
            disposed = true;
        }

        #endregion
        #region 편의
        /// <summary>
        /// 자동화 유틸리티를 Create합니다.
        /// </summary>
        protected override AutomationPeer OnCreateAutomationPeer()
        {
            // The peer is created once and cached; Dispose drops the cached reference.
            if (automationPeer == null)
                automationPeer = new FunctionListImplAutomationPeer(this);
            return automationPeer;
        }
        #endregion
        #region IEventLocker

        /// <summary>
        /// 이벤트 잠금 여부를 가져오거나 설정합니다.
        /// </summary>
        public bool IsEventLock
        {
            get;
            set;
        }

        #endregion
        /// <summary>
        /// 최근 명령 추가.
        /// </summary>
        /// <param name="element">추가될 element.</param>
        public void AddItem(FrameworkElement element)
        {
            // The element is appended to the panel, so items appear in the order they were added.
            Children.Add(element);
        }
        /// <summary>
        /// 최근 명령 전체 삭제.
        /// </summary>
        public void Clear()
        {
            Children.Clear();
        }
        #region variable
        /// <summary>
        /// 자동화 객체.
        /// </summary>
        private AutomationPeer automationPeer;

        private bool disposed = false;
        #endregion
    }
}
