/*
 * Builds and refreshes a one-column menu list of nine blank owner-drawn equation image slots
 * inside a Linear panel. OnUpdate creates the list through RearrangeControl when the Linear is
 * empty and clears the first child List's selection. It then gives a new blank image to each item
 * that the frame says must be reset. Each image is tagged with an OwnerDrawingInfo for its group
 * and item data and is hooked to Image_RequestSource.
 */
using System.Collections.Generic;

using Hnc.Controls;
using Hnc.Controls.Native;
using Hnc.Controls.Panels;
using Hnc.Controls.Widgets;

namespace Hcl.Updater.Insert
{
	/// <summary>
	/// 이퀘이션 주석/일반수식/교육수식 다이얼로그 Updater를 담당한다.
	/// </summary>
	internal class InsertEquationLinearUpdater : HclOwnerDrawUpdater
	{
		#region 멤버 변수
		/// <summary>
		/// Number of slots that RearrangeControl adds to the list.
		/// </summary>
		const int m_ItemCount = 9;
		#endregion

		#region 생성자
		/// <summary>
		/// 생성자
		/// </summary>
		public InsertEquationLinearUpdater()
		{
			// These sizes are also passed to IsResetOwnerDraw for each item.
			this.ImageWidth = 320;
			this.ImageHeight = 95;
			this.ApplyDPI = true;	// DPI 적용
		}
		#endregion

		#region Updater 재정의
		protected override void OnUpdate(Widget widget, int flag)
		{
			if (widget == null)
			{
				return;
			}

			Linear linear = widget as Linear;
			if (linear == null)
			{
				return;
			}
			HclFrame frame = HclApp.Instance.Current;
			if (frame == null)
			{
				return;
			}

			// Only an empty Linear is rebuilt. If RearrangeControl adds nothing, for example when
			// the math editor is unavailable, no List is found below and the update stops.
			if (linear.Count == 0)
			{
				RearrangeControl(linear);
			}

			List list = null;
			foreach (Widget childWidget in linear.Children)
			{
				list = childWidget as List;
				if (list != null)
				{
					// 한번도 선택되지 않았다면, 입력 메뉴에서 바로 선택
					list.SelectedIndex = -1;
					break;
				}
			}

			if (list == null)
			{
				return;
			}

			// This stays 0 for the whole item loop, because it is incremented only after every
			// item has been visited.
			int groupIndex = 0;

			// DPI 적용
			{
				int itemIndex = 0;
				{
					foreach (Hnc.Controls.Data data in list.ItemsSource)
					{
						// Example: with nine items, itemIndex runs from 0 to 8 with group 0. Items
						// that are not flagged keep their current image.
						if (frame.IsResetOwnerDraw(ActionId, groupIndex, itemIndex, ImageWidth, ImageHeight) == true)
						{
							//Image.CreateNullImage() 에서 HclApp.ControlEngine.AddImageBinary() 을 호출한다.
							data.Image = Image.CreateNullImage(HclApp.ControlEngine, ImageWidth, ImageHeight);
							data.Image.Tag = new OwnerDrawingInfo(groupIndex, data);
							data.Image.RequestSource += new System.Windows.RoutedEventHandler(Image_RequestSource);
						}

						itemIndex++;
					}

					groupIndex++;
				}
			}
		}
		#endregion


		#region 기타 멤버 함수
		/// <summary>
		/// 컨트롤을 재배치한다.
		/// </summary>
		/// <param name="linear">대상 Linear</param>
		void RearrangeControl(Linear linear)
		{
			// Clearing comes first, so a failed check below leaves the Linear empty.
			linear.Clear();
			HclFrame frame = HclApp.Instance.Current;
			if (frame == null)
			{
				return;
			}

			HclAppModule.UIHelper uiHelper = frame.GetUIHelper();
			if (uiHelper == null)
			{
				return;
			}

			if (uiHelper.IsEnableMathEditor() == false)	// 임시방편 - 수식입력물 사용못하는경우 리스트 보이지 않도록 함
			{
				return;
			}

			int groupIndex = 0; //Less 그룹을 사용하지 않기 때문에 0으로 수정

			List newList = new List(HclApp.ControlEngine, null);
			newList.Width = -2;
			newList.Height = -2;
			newList.Id = groupIndex.ToString();	// 그룹인덱스
            newList.CommandRef = HclApp.CommandManager.GetCommand("InsertEquationList");
			newList.ColCount = 1;
            newList.ContainerType = ContainerType.MenuButton;
			newList.ItemsAlign = ItemsAlignType.Column;

			for (int j = 0; j < m_ItemCount; j++)
			{
				Hnc.Controls.Data data = new Hnc.Controls.Data(null, null, null);
				data.Caption = "";

				// Image.CreateNullImage() 에서 HclApp.ControlEngine.AddImageBinary() 을 호출한다.
				data.Image = Image.CreateNullImage(HclApp.ControlEngine, ImageWidth, ImageHeight);
				data.Image.Tag = new OwnerDrawingInfo(groupIndex, data);
				data.Image.RequestSource += new System.Windows.RoutedEventHandler(Image_RequestSource);

				newList.AddItem(data);
			}

			linear.Add(newList);
			groupIndex++;

		}
		#endregion
	}
}
