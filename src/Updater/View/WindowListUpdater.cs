/*
 * Fills a window list with a title-to-window dictionary. Frame windows are taken in the order
 * GetSortedFrames returns, and each is matched against every open HclFrame to find its document;
 * the title is the document's full name, or its title when the full name is empty.
 */
using System;
using System.Collections.Generic;

using Hnc.Controls.Widgets;
using Hnc.Controls.Views;
using Hnc.Controls;
using HclAppModule;

namespace Hcl.Updater.View
{		
    class WindowListUpdater : HclUpdater
    {
        protected override void OnUpdate(Hnc.Controls.Widgets.Widget widget, int flag)
        {
            WindowList windowList = widget as WindowList;
            if (null == windowList)
                return;

            //frame window를 sort하여 frame 서로간의 생성 순서에 따라 리스트 업. 
            List<FrameWindow> sortedFrames = HclApp.FrameManager.GetSortedFrames();

            Dictionary<string, FrameWindow> windowDict = new Dictionary<string, FrameWindow>();
            HclFrame frame = null;
            int frameCount;
            int i;

            foreach (FrameWindow current in sortedFrames)
            {
                // The frame count is re-read for each window, and every matching frame adds an
                // entry.
                frameCount = HclApp.Instance.GetFrameCount();
                for (i = 0; i < frameCount; i++)
                {
                    frame = HclApp.Instance.GetAt(i);
                    if (frame.FrameWindow.Equals(current))
                    {
                        string full = frame.GetDocumentFullName();
                        string title = string.IsNullOrEmpty(full) ? frame.GetDocumentTitle() : full;
                        // Dictionary.Add throws ArgumentException if two frames produce the same
                        // title.
                        windowDict.Add(title, current);
                    }
                }
            }

            windowList.SetWindowList(windowDict);
        }
    }
}
