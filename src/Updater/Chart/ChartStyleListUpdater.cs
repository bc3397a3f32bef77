/*
 * Keeps an owner-drawn list of 70 by 55 DPI-scaled chart style images in step with the current
 * chart. When the helper reports IsVtChart the list is emptied. Otherwise it is filled with
 * placeholder images on first use, and later only the items the frame flags for reset are redrawn.
 * The selection is set from the helper's style index on each path except the IsVtChart case.
 */
using System.Collections;
using System.Windows.Threading;
using Hnc.Controls;
using Hnc.Controls.Widgets;
using Hcl.Updater;
using Hnc.Controls.Views;

namespace Hcl.Updater.Chart
{
	/// <summary>
	/// 차트 리스트 갱신
	/// </summary>
	class ChartStyleListUpdater : HclListOwnerDrawUpdater
	{
		public ChartStyleListUpdater()
		{
			ImageWidth = 70;
			ImageHeight = 55;
			ApplyDPI = true;
		}

		protected override void CheckEnableAndUpdate(HclCommand command, Widget widget, int flag)
		{
			// Calls OnUpdate directly and never uses command, so this list's refresh does not
			// depend on the command passed in.
			OnUpdate(widget, flag);
		}

		protected override void OnUpdate(Widget widget, int flag)
		{
			if (widget == null)
				return;

			List list = widget as List;
			if (list == null)
				return;

			HclFrame frame = HclApp.Instance.Current;
			if (frame == null)
				return;

			HclAppModule.UIHelper uiHelper = frame.GetUIHelper();
			if (uiHelper == null)
				return;

			if (uiHelper.IsVtChart() == true)
			{
				list.RemoveAll();
				return;
			}

			// 스타일 리스트 초기화 체크
			OnCheckItemCount(list);

			//리스트에 대한 이미지아이템이 없는 경우 갱신한다.
			if (list.ItemsCount == 0)
			{
				OnInitList(list);

				int iCnt = OnGetItemCount(list.Id);
				for (int i = 0; i < iCnt; ++i)
				{
					// Each new item gets a blank image of the list size, a Tag holding its group
					// and data for owner drawing, and a hookup to Image_RequestSource.
					Hnc.Controls.Data data = new Hnc.Controls.Data((string)null, null, null);
					data.Image = Image.CreateNullImage(HclApp.ControlEngine, ImageWidth, ImageHeight);
					data.Image.Tag = new OwnerDrawingInfo(OnGetGroupIndex(list.Id), data);//오너드로잉을 위해 넘김
					data.Image.RequestSource += Image_RequestSource;

					list.AddItem(data);
				}
			}
			else
			{
				int index = 0;
				ArrayList resetList = new ArrayList();
				// The first pass asks the frame about each item by index and image size, records
				// the indices it flags, and resets any dispatcher operation still pending on those
				// images.
				foreach (Hnc.Controls.Data data in list.ItemsSource)
				{
					if (!frame.IsResetOwnerDraw(OnGetActionId(), OnGetGroupIndex(list.Id), index, ImageWidth, ImageHeight))
					{
						++index;
						continue;
					}
					resetList.Add(index);
					++index;

					if (data.Image.DispatcherOperation != null)
					{
						if (data.Image.DispatcherOperation.Status == DispatcherOperationStatus.Pending)
							Image.ResetDispatcherOperation(data.Image);
					}
				}
				// The second pass reworks only the flagged items. If IsOwnerDrawItemClear is true,
				// each gets a fresh blank image and handler; otherwise its image is marked invalid
				// and redrawn through ReOwnerDrawItem. For example, with items 0 and 3 flagged,
				// items 1 and 2 keep their images.
				foreach (int reset_index in resetList)
				{
					Hnc.Controls.Data data = list.ItemsSource.GetAt(reset_index);
					if (data == null)
						continue;

					if (IsOwnerDrawItemClear())
					{
						data.Image = Image.CreateNullImage(HclApp.ControlEngine, ImageWidth, ImageHeight);
						data.Image.Tag = new OwnerDrawingInfo(OnGetGroupIndex(list.Id), data);//오너드로잉을 위해 넘김
						data.Image.RequestSource += Image_RequestSource;
					}
					else
					{
						data.Image.IsValid = false;
						data.Image.Tag = new OwnerDrawingInfo(OnGetGroupIndex(list.Id), data);//오너드로잉을 위해 넘김
						ReOwnerDrawItem(data.Image.Tag as HclOwnerDrawUpdater.OwnerDrawingInfo);
					}
				}
			}
			
			list.SelectedIndex = OnGetSelectedIndex(list.Id);
		}

		/// <summary>
		/// ContextIdle is a low WPF priority that runs after background, input and render work.
		/// </summary>
		protected override DispatcherPriority GetDispatcherPriority() 
		{
			return DispatcherPriority.ContextIdle;
		}

		protected override void OnCheckItemCount(List list)
		{
			HclFrame frame = HclApp.Instance.Current;
			if (frame == null)
				return;

			if (frame.IsResetOwnerDraw(OnGetActionId(), 0, 0, 0, 0))
			{
				list.RemoveAll();
			}
		}

		protected override int OnGetItemCount(string id)
		{
			HclFrame frame = HclApp.Instance.Current;
			if (frame == null)
				return 0;

			HclAppModule.UIHelper uiHelper = frame.GetUIHelper();
			if (uiHelper == null)
				return 0;

			return uiHelper.GetChartStyleCount();
		}

		protected override int OnGetGroupIndex(string id)
		{
			return 0;
		}

		protected override int OnGetSelectedIndex(string id)
		{
			HclFrame frame = HclApp.Instance.Current;
			if (frame == null)
				return -1;

			HclAppModule.UIHelper uiHelper = frame.GetUIHelper();
			if (uiHelper == null)
				return -1;

			return uiHelper.GetChartStyleIndex();
		}
	}
}
