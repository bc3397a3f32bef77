/*
 * Fills the shape-formatting panels from the current selection's properties, covering hatch fill,
 * image fill, line style, soft edge and 3D bevel visibility. Each OnUpdate first checks the
 * widget, the current HclFrame and its UIHelper, and returns silently if any is null. It then
 * reads a parameter set and looks up controls by string ID inside the given widget. A value found
 * in the set is written into the control, with stored fractions multiplied by 100 for percent
 * fields. A missing value marks the control don't-care or selects index -1, and a missing control
 * is skipped.
 */
using System;
using System.Collections.Generic;
using Hnc.Controls.Widgets;
using Hnc.Controls.Views;
using Hnc.Controls.Panels;
using static Hnc.Controls.AttrType;
using Hnc.Controls.Manager;
using Hnc.Office.Controls;
using Hnc.Frame;
using Hnc.Frame.Action;
using Hnc.Office.Util;
using Hnc.Controls;
using Hcl;
using Hcl.Updater.Shape;
using HncParameterSetModule;
using HclAppModule;

namespace Hcl.Updater.Shape
{
   #region 그림영역채우기 업데이트
   /// <summary>
   /// Shows the hatch part of a fill: the foreground and background colors and their alpha
   /// percents, taken from the Hatch subset of the fill set.
   /// </summary>
   internal class HatchBrushUpdater : BrushUpdater
   {
      #region 갱신 Overrid
      /// <summary>
      /// The checks run in order: fill set, Hatch item, Hatch subset, then the style button. Any
      /// failure returns before a color or alpha control is touched, so those controls keep
      /// whatever they showed before.
      /// </summary>
      protected override void OnUpdate(Widget widget, int flag)
      {
         if (widget == null)
         {
            return;
         }

         // The frame is taken from the application's current frame on every update and is not
         // cached, so each update reflects the frame active at that moment.
         HclFrame frame = HclApp.Instance.Current;
         if (frame == null)
         {
            return;
         }

         UIHelper helper = frame.GetUIHelper();
         if (helper == null)
         {
            return;
         }

         // GetParameterSet is inherited from BrushUpdater. This method only reads from the set it
         // returns and then passes it on to SetRecentBrush at the end.
         HncParameterSet set = GetParameterSet();
         if (set == null)
         {
            return;
         }

         // A fill set with no Hatch item ends the update here. This is the case when the current
         // fill is of another kind.
         if (!set.ItemExist(FillArchiveID.Hatch))
         {
            set = null;
            return;
         }
         HncParameterSet hatchSet = set.GetItemSet(FillArchiveID.Hatch);
         if (hatchSet == null)
         {
            set = null;
            return;
         }

         // The style button is only looked up as a presence check. If it is absent, the whole
         // hatch update is skipped, including the colors.
         Button hatchThumbnail = widget.Find("IDC_HatchStyleButton") as Button;
         if (hatchThumbnail == null)
         {
            set = null;
            return;
         }

         if (hatchSet.ItemExist(FillHatchArchiveID.Style))
         {
            hatchSet.GetUInt(FillHatchArchiveID.Style);
         }

         // If the button exists but the set has no ForegroundColor item, foreColorInfo stays null
         // and null is written to the button. This clears any color it showed before.
         ColorButton foreColorButton = widget.Find("IDC_ForegroundColorButton") as ColorButton;
         ColorInfo foreColorInfo = null;
         if (foreColorButton != null)
         {
            if (hatchSet.ItemExist(FillHatchArchiveID.ForegroundColor))
            {
               HncParameterSet colorSet = hatchSet.GetItemSet(FillHatchArchiveID.ForegroundColor);
               foreColorInfo = ParameterSetUtil.ToColorInfo(colorSet);
               // The color subset is disposed right after it is converted to a ColorInfo, and
               // before the scheme set is fetched.
               colorSet.Dispose();
               colorSet = null;
               // The current color scheme is fetched again for each color and attached as
               // ColorSchemeRef. It is null when the helper returns no scheme set.
               HncParameterSet schemeSet = helper.GetParameterSet(ParameterType.ColorScheme);
               ColorScheme colorScheme = null;
               if (schemeSet != null)
               {
                  colorScheme = ParameterSetUtil.ToColorScheme(schemeSet);
                  schemeSet.Dispose();
                  schemeSet = null;
               }
               foreColorInfo.ColorSchemeRef = colorScheme;
            }
            foreColorButton.ColorInfo = foreColorInfo;
         }
         // The alpha slider and spin are updated only as a pair. If either control is missing,
         // neither is written.
         INumberEditable foreAlphaSliderEditable = widget.Find("IDC_ForegroundAlphaSlider") as INumberEditable;
         INumberEditable foreAlphaSpinEditable = widget.Find("IDC_ForegroundAlphaSpin") as INumberEditable;
         if (foreAlphaSliderEditable != null && foreAlphaSpinEditable != null)
         {
            if (hatchSet.ItemExist(FillHatchArchiveID.ForegroundAlpha))
            {
               // Alpha is stored as a fraction, so a stored 0.25 shows as 25 in both the slider
               // and the spin.
               float foreAlphaPercent = hatchSet.GetFloat(FillHatchArchiveID.ForegroundAlpha) * 100;
               foreAlphaSliderEditable.Value = foreAlphaPercent;
               foreAlphaSpinEditable.Value = foreAlphaPercent;
            }
            else
            {
               // When no foreground alpha is stored, both controls switch to don't-care instead of
               // showing a number.
               foreAlphaSliderEditable.IsDontCare = true;
               foreAlphaSpinEditable.IsDontCare = true;
            }
         }

         // The background color follows the same steps as the foreground color. With no
         // BackgroundColor item, null is written to the button.
         ColorButton backColorButton = widget.Find("IDC_BackgroundColorButton") as ColorButton;
         ColorInfo backColorInfo = null;
         if (backColorButton != null)
         {
            if (hatchSet.ItemExist(FillHatchArchiveID.BackgroundColor))
            {
               HncParameterSet colorSet = hatchSet.GetItemSet(FillHatchArchiveID.BackgroundColor);
               backColorInfo = ParameterSetUtil.ToColorInfo(colorSet);
               colorSet.Dispose();
               colorSet = null;
               HncParameterSet schemeSet = helper.GetParameterSet(ParameterType.ColorScheme);
               ColorScheme colorScheme = null;
               if (schemeSet != null)
               {
                  colorScheme = ParameterSetUtil.ToColorScheme(schemeSet);
                  schemeSet.Dispose();
                  schemeSet = null;
               }
               backColorInfo.ColorSchemeRef = colorScheme;
            }
            backColorButton.ColorInfo = backColorInfo;
         }
         INumberEditable backAlphaSliderEditable = widget.Find("IDC_BackgroundAlphaSlider") as INumberEditable;
         INumberEditable backAlphaSpinEditable = widget.Find("IDC_BackgroundAlphaSpin") as INumberEditable;
         if (backAlphaSliderEditable != null && backAlphaSpinEditable != null)
         {
            // The background alpha is read from the plain Alpha item of the hatch set, not from an
            // item named for the background.
            if (hatchSet.ItemExist(FillHatchArchiveID.Alpha))
            {
               float backAlphaPercent = hatchSet.GetFloat(FillHatchArchiveID.Alpha) * 100;
               backAlphaSliderEditable.Value = backAlphaPercent;
               backAlphaSpinEditable.Value = backAlphaPercent;
            }
            else
            {
               backAlphaSliderEditable.IsDontCare = true;
               backAlphaSpinEditable.IsDontCare = true;
            }
         }

         // The whole fill set is passed to SetRecentBrush, not the Hatch subset.
         SetRecentBrush(set);
         set = null;
      }
      #endregion
   }
   #endregion


   #region 그림 채우기
   /// <summary>
   /// Shows the image-fill settings. These are the image alpha and rotate-with-shape flag, and
   /// either the tile layout or the stretch rectangle, chosen by the stored Style.
   /// </summary>
   internal class ImageBrushUpdater : BrushUpdater
   {
      #region 갱신 Override
      protected override void OnUpdate(Widget widget, int flag)
      {
         if (widget == null)
         {
            return;
         }

         HclFrame frame = HclApp.Instance.Current;
         if (frame == null)
         {
            return;
         }

         UIHelper helper = frame.GetUIHelper();
         if (helper == null)
         {
            return;
         }

         HncParameterSet set = GetParameterSet();
         if (set == null)
         {
            return;
         }

         if (!set.ItemExist(FillArchiveID.Image))
         {
            set = null;
            return;
         }
         HncParameterSet imageSet = set.GetItemSet(FillArchiveID.Image);
         if (imageSet == null)
         {
            set = null;
            return;
         }

         // Alpha starts at 0, and the path to it is ForeImage, then an Alpha subset, then the
         // FillImageArchiveID.Alpha float. If any level is missing, the slider and spin show 0
         // rather than don't-care.
         float alpha = 0;
         if (imageSet.ItemExist(FillImageArchiveID.ForeImage))
         {
            HncParameterSet foreImageSet = imageSet.GetItemSet(FillImageArchiveID.ForeImage);
            if (foreImageSet != null)
            {
               if (foreImageSet.ItemExist(FillArchiveID.Alpha))
               {
                  // The FillArchiveID.Alpha item under ForeImage is itself a subset. The number is
                  // read from inside it.
                  HncParameterSet alphaSet = foreImageSet.GetItemSet(FillArchiveID.Alpha);
                  if (alphaSet != null)
                  {
                     if (alphaSet.ItemExist(FillImageArchiveID.Alpha))
                     {
                        // A stored 0.4 becomes 40.
                        alpha = alphaSet.GetFloat(FillImageArchiveID.Alpha) * 100;
                     }
                     alphaSet.Dispose();
                     alphaSet = null;
                  }
               }
               foreImageSet.Dispose();
               foreImageSet = null;
            }
         }
         // Unlike the hatch alpha, the slider and the spin are written independently, so one can
         // be updated without the other.
         INumberEditable alphaSlider = widget.Find("IDC_ImageAlphaSlider") as INumberEditable;
         if (alphaSlider != null)
         {
            alphaSlider.Value = alpha;
         }
         INumberEditable alphaSpin = widget.Find("IDC_ImageAlphaSpin") as INumberEditable;
         if (alphaSpin != null)
         {
            alphaSpin.Value = alpha;
         }

         if (imageSet.ItemExist(FillImageArchiveID.RotateWithShape))
         {
            // The rotate check is touched only when the set holds RotateWithShape. Otherwise its
            // checked and enabled states stay as they were.
            Check rotateCheck = widget.Find("IDC_ImageBrushRotateWithShape") as Check;
            if (rotateCheck != null)
            {
               int value = imageSet.GetInt(FillImageArchiveID.RotateWithShape);
               // Any nonzero stored value counts as checked.
               rotateCheck.IsChecked = value == 0 ? false : true;
               // The check is enabled only when GetSelectedChartForm returns -1.
               rotateCheck.IsEnabled = helper.GetSelectedChartForm() == -1;
            }
         }

         // A Style of -1 marks that no style is stored. Three cases follow: -1 hides both groups,
         // 1 shows the stretch group, and any other value shows the tile group.
         int style = -1;
         if (imageSet.ItemExist(FillImageArchiveID.Style))
         {
            style = imageSet.GetInt(FillImageArchiveID.Style);
         }

         // All layout handling depends on this check box. If it is not found, neither the tile
         // group nor the stretch group has its visibility changed.
         Check stretchTileCheck = widget.Find("IDC_ImageBrushTileStyle") as Check;
         if (stretchTileCheck != null)
         {
            if (style == -1)
            {
               // The children of each group are collapsed one by one. The Linear container itself
               // keeps its own visibility.
               Linear stretchSet = widget.Find("IDC_StretchWidgetSet") as Linear;
               if (stretchSet != null)
               {
                  foreach (Widget item in stretchSet.Children)
                  {
                     item.Visibility = Visibility.Collapsed;
                  }
               }
               Linear tileSet = widget.Find("IDC_TileWidgetSet") as Linear;
               if (tileSet != null)
               {
                  foreach (Widget item in tileSet.Children)
                  {
                     item.Visibility = Visibility.Collapsed;
                  }
               }

               stretchTileCheck.IsChecked = false;
            }
            else if (style != 1)
            {
               // Tile mode covers every style other than -1 and 1. The same style value is
               // compared again below to pick the symmetry button.
               stretchTileCheck.IsChecked = true;

               int tilePos = 0;
               if (imageSet.ItemExist(FillImageArchiveID.AlignmentPos))
               {
                  // The nine position buttons form a 3x3 grid in row order, so position = row * 3
                  // + column. For example, 4 is the center and 8 is the bottom right.
                  Dictionary<int, string> idDic = new Dictionary<int, string>()
                  {
                     {0, "IDC_TileLeftTop"},
                     {1, "IDC_TileTop"},
                     {2, "IDC_TileRightTop"},
                     {3, "IDC_TileLeft"},
                     {4, "IDC_TileCenter"},
                     {5, "IDC_TileRight"},
                     {6, "IDC_TileLeftBottom"},
                     {7, "IDC_TileBottom"},
                     {8, "IDC_TileRightBottom"},
                  };
                  tilePos = imageSet.GetInt(FillImageArchiveID.AlignmentPos);
                  // Every position button is unchecked except the one whose key equals the stored
                  // position. A stored value outside 0..8 leaves all nine unchecked.
                  for (int i = 0; i < idDic.Count; i++)
                  {
                     string item;
                     if (idDic.TryGetValue(i, out item))
                     {
                        Button tileButton = widget.Find(item) as Button;
                        if (tileButton != null)
                        {
                           if (tilePos == i)
                           {
                              tileButton.IsChecked = true;
                           }
                           else
                           {
                              tileButton.IsChecked = false;
                           }
                        }
                     }
                  }
               }
               // The tile offsets are written as stored, with no scaling. This differs from the
               // scale fields below.
               if (imageSet.ItemExist(FillImageArchiveID.OffsetX))
               {
                  float offsetX = imageSet.GetFloat(FillImageArchiveID.OffsetX);
                  Spin offsetXSpin = widget.Find("IDC_TileOffsetX") as Spin;
                  if (offsetXSpin != null)
                  {
                     offsetXSpin.Value = offsetX;
                  }
               }
               if (imageSet.ItemExist(FillImageArchiveID.OffsetY))
               {
                  float offsetY = imageSet.GetFloat(FillImageArchiveID.OffsetY);
                  Spin offsetYSpin = widget.Find("IDC_TileOffsetY") as Spin;
                  if (offsetYSpin != null)
                  {
                     offsetYSpin.Value = offsetY;
                  }
               }
               if (imageSet.ItemExist(FillImageArchiveID.ScaleX))
               {
                  // A stored scale of 1.5 shows as 150.
                  float scale = imageSet.GetFloat(FillImageArchiveID.ScaleX);
                  Spin widthSpin = widget.Find("IDC_TileScaleX") as Spin;
                  if (widthSpin != null)
                  {
                     widthSpin.Value = scale * 100;  //fractSpin.cpp의 SetData() 참고
                  }
               }
               if (imageSet.ItemExist(FillImageArchiveID.ScaleY))
               {
                  float scale = imageSet.GetFloat(FillImageArchiveID.ScaleY);
                  Spin heightSpin = widget.Find("IDC_TileScaleY") as Spin;
                  if (heightSpin != null)
                  {
                     heightSpin.Value = scale * 100;  //fractSpin.cpp의 SetData() 참고
                  }
               }

               // Each symmetry button is checked when its enum constant equals the stored Style.
               // So one Style value decides both tile mode and symmetry, and a value that matches
               // no constant leaves all four unchecked.
               List<Tuple<int, string>> idList = new List<Tuple<int, string>>()
               {
                  new Tuple<int, string>(FillImageArchiveEnumValue.Symmetry.None, "IDC_TileSymmetryNo"),
                  new Tuple<int, string>(FillImageArchiveEnumValue.Symmetry.Horiz, "IDC_TileSymmetryHoriz"),
                  new Tuple<int, string>(FillImageArchiveEnumValue.Symmetry.Vert, "IDC_TileSymmetryVert"),
                  new Tuple<int, string>(FillImageArchiveEnumValue.Symmetry.All, "IDC_TileSymmetryAll"),
               };
               for (int i = 0; i < idList.Count; i++)
               {
                  Button tileSymetryButton = widget.Find(idList[i].Item2) as Button;
                  if (tileSymetryButton != null)
                  {
                     if (idList[i].Item1 == style)
                     {
                        tileSymetryButton.IsChecked = true;
                     }
                     else
                     {
                        tileSymetryButton.IsChecked = false;
                     }
                  }
               }

               // In tile mode the stretch children are collapsed and the tile children are made
               // visible. This is done after all tile values have been written.
               Linear stretchSet = widget.Find("IDC_StretchWidgetSet") as Linear;
               if (stretchSet != null)
               {
                  foreach (Widget item in stretchSet.Children)
                  {
                     item.Visibility = Visibility.Collapsed;
                  }
               }

               Linear tileSet = widget.Find("IDC_TileWidgetSet") as Linear;
               if (tileSet != null)
               {
                  foreach (Widget item in tileSet.Children)
                  {
                     item.Visibility = Visibility.Visible;
                  }
               }
            }
            else
            {
               // This branch is reached only when Style is 1.
               stretchTileCheck.IsChecked = false;

               // If no RegionRect is stored, the stretch spins and both groups' visibility are
               // left unchanged.
               if (imageSet.ItemExist(FillImageArchiveID.RegionRect))
               {
                  HncParameterSet rectSet = imageSet.GetItemSet(FillImageArchiveID.RegionRect);
                  if (rectSet.ItemExist(Rect.L))
                  {
                     // Each edge is stored as a fraction and shown as a percent, so a left edge of
                     // 0.1 shows as 10.
                     float left = rectSet.GetFloat(Rect.L) * 100;
                     Spin spin = widget.Find("IDC_StretchLeft") as Spin;
                     if (spin != null)
                     {
                        spin.Value = left;
                     }
                  }
                  if (rectSet.ItemExist(Rect.R))
                  {
                     float right = rectSet.GetFloat(Rect.R) * 100;
                     Spin spin = widget.Find("IDC_StretchRight") as Spin;
                     if (spin != null)
                     {
                        spin.Value = right;
                     }
                  }
                  if (rectSet.ItemExist(Rect.T))
                  {
                     float top = rectSet.GetFloat(Rect.T) * 100;
                     Spin spin = widget.Find("IDC_StretchTop") as Spin;
                     if (spin != null)
                     {
                        spin.Value = top;
                     }
                  }
                  if (rectSet.ItemExist(Rect.B))
                  {
                     float bottom = rectSet.GetFloat(Rect.B) * 100;
                     Spin spin = widget.Find("IDC_StretchBottom") as Spin;
                     if (spin != null)
                     {
                        spin.Value = bottom;
                     }
                  }
                  // The rectangle subset is disposed after its four edges have been read.
                  rectSet.Dispose();
                  rectSet = null;

                  // In stretch mode the tile children are collapsed. The stretch children are
                  // shown unless isTextTab is set.
                  Linear tileSet = widget.Find("IDC_TileWidgetSet") as Linear;
                  if (tileSet != null)
                  {
                     foreach (Widget item in tileSet.Children)
                     {
                        item.Visibility = Visibility.Collapsed;
                     }
                  }
                  Linear stretchSet = widget.Find("IDC_StretchWidgetSet") as Linear;
                  if (stretchSet != null)
                  {
                     // 스마트아트 텍스트 탭 업데이트에 사용됨. 글자는 늘리거나 채우는 옵션 조절 불가능.
                     Visibility visibile = Visibility.Visible;
                     if (isTextTab)
                     {
                        visibile = Visibility.Collapsed;
                     }
                     foreach (Widget item in stretchSet.Children)
                     {
                        item.Visibility = visibile;
                     }
                  }
               }
            }
         }

         // Every path that reaches this point records the fill set with SetRecentBrush, even when
         // no layout control was found. The image subset is disposed after that.
         SetRecentBrush(set);
         imageSet.Dispose();
         imageSet = null;
         set = null;
      }
      #endregion
   }
   #endregion

   #region 선 스타일
   /// <summary>
   /// 선 스타일
   /// </summary>
   internal class LineStyleUpdater : HclUpdater
   {
      //텍스트의 LineStyle은 펜이 아닌 브러쉬 타입으로 관리됨.
      protected bool isTextTab = false;
      /// <summary>
      /// The flag is protected. A derived class can set it to true so that the brush type comes
      /// from GetTextBrushType(true) instead of GetPenBrushType.
      /// </summary>
      public LineStyleUpdater()
      {
         isTextTab = false;
      }
      /// <summary>
      /// 현재 선택된 (도형의) 펜 속성 정보로 ParameterSet를 얻어옴.
      /// </summary>
      protected virtual HncParameterSet GetPenSet()
      {
         // Returns null when there is no current frame or helper. Because the method is virtual, a
         // derived class can supply a different pen set.
         HclFrame frame = HclApp.Instance.Current;
         if (frame == null)
         {
            return null;
         }

         UIHelper helper = frame.GetUIHelper();
         if (helper == null)
         {
            return null;
         }

         return helper.GetParameterSet(ParameterType.Pen);
      }

      /// <summary>
      /// Visibility is decided first from the brush type. Only then is the pen set read and its
      /// dash, width, cap, join, compound and arrow values written to their controls.
      /// </summary>
      protected override void OnUpdate(Widget widget, int flag)
      {
         if (widget == null)
         {
            return;
         }

         // Only a Linear panel is handled, because the hide and show steps walk its Children.
         Linear panel = widget as Linear;
         if (panel == null)
         {
            return;
         }

         HclFrame frame = HclApp.Instance.Current;
         if (frame == null)
         {
            return;
         }

         UIHelper helper = frame.GetUIHelper();
         if (helper == null)
         {
            return;
         }

         // '선' 기능이 지원되지 않으면 컨트롤들 전체를 보이지 않게 하는 부분.
         // 팔레트 탭(ctrl+1 or 2)에서 선 기능이 지원되지 않는 도형을 선택한 경우 No가 아닌 반환값이 된다.
         int brushType = isTextTab ? helper.GetTextBrushType(true) : helper.GetPenBrushType();
         // A result of -1 from GetSelectedChartForm is treated as no chart being selected.
         int chartType = helper.GetSelectedChartForm();
         // 차트에 선을["표준" 또는 "굵게 1.5pt"] 겹치지 않도록 적용할 경우 차트도 브러쉬가 지원된다고 해서 선으로 간주된다.
         if (chartType != -1 && brushType == 7)
         {
            // When a chart is selected, type 7 is remapped to 3, so the check below hides the
            // controls for it.
            brushType = 3;
         }
         // For types 0 and 3, every child is collapsed and the method returns before the pen set
         // is fetched. For any other type, every child is made visible first.
         if (brushType == 0 || brushType == 3)
         {
            foreach (Widget child in panel.Children)
            {
               child.Visibility = Visibility.Collapsed;
            }
            return;
         }
         foreach (Widget child in panel.Children)
         {
            child.Visibility = Visibility.Visible;
         }

         // After this point there is no early return, so once a pen set is obtained it is always
         // disposed at the end.
         HncParameterSet set = GetPenSet();
         if (set == null)
         {
            return;
         }
         Combo combo = widget.Find("IDC_DashStyleCombo") as Combo;
         if (combo != null)
         {
            // None인걸 -1이라 생각한게 틀렸었다.
            if (set != null && set.ItemExist(PenArchiveID.DashStyle))
            {
               // The dash combo has one extra entry at the front, so a stored 0 selects index 1
               // and a stored 2 selects index 3.
               combo.SelectedIndex = set.GetUInt(PenArchiveID.DashStyle) + 1;  // 맨 앞에 None
            }
            else
            {
               // Index -1 leaves the combo with no selection when no dash style is stored.
               combo.SelectedIndex = -1;
            }
         }
         SpinCombo penWidth = widget.Find("IDC_ShapeLinePenWidth") as SpinCombo;
         if (penWidth != null)
         {
            if (set != null && set.ItemExist(PenArchiveID.LineWidth))
            {
               penWidth.Value = set.GetFloat(PenArchiveID.LineWidth);
            }
            else
            {
               // When no line width is stored, the width field shows don't-care.
               penWidth.IsDontCare = true;
            }
         }
         Combo lineCapCombo = widget.Find("IDC_PenCapCombo") as Combo;
         if (lineCapCombo != null)
         {
            if (set != null && set.ItemExist(PenArchiveID.EndCapType))
            {
               // The stored cap type is used directly as the combo index.
               lineCapCombo.SelectedIndex = set.GetUInt(PenArchiveID.EndCapType);
            }
            else
            {
               lineCapCombo.SelectedIndex = -1;
            }
         }

         Combo lineJoinCombo = widget.Find("IDC_LineJoinStyleCombo") as Combo;
         if (lineJoinCombo != null)
         {
            if (set.ItemExist(PenArchiveID.JoinStyle))
            {
               // The stored kind is in PenJoinStyleKind's order, miter, round, bevel, while the
               // combo lists round, bevel, miter. For example, stored 0 (miter) selects index 2,
               // and stored 1 (round) selects index 0. Stored values must be 0..2.
               int[] joinStyle = new int[3] { 2, 0, 1 };  // 값이 저장된 순서(라운드 => 베벨 => 마이터)
               lineJoinCombo.SelectedIndex = joinStyle[set.GetUInt(PenArchiveID.JoinStyle)];  // PenJoinStyleKind의 마이터 => 라운드 => 베벨 순서
            }
            else
            {
               lineJoinCombo.SelectedIndex = -1;
            }
         }
         Combo compoundListCombo = widget.Find("IDC_LineCompoundListCombo") as Combo;
         if (compoundListCombo != null)
         {
            if (set != null && set.ItemExist(PenArchiveID.CompoundType))
            {
               compoundListCombo.SelectedIndex = set.GetUInt(PenArchiveID.CompoundType);
            }
            else
            {
               compoundListCombo.SelectedIndex = -1;
            }
         }

         // The default arrow image is loaded once. It is used for all four arrow buttons whenever
         // they are disabled or hold no stored value.
         Image arrowStyleDefaultImage = HclApp.ImageManager.GetImage("sm_arrowstylelist.png", ImageCategory.Normal);
         // A single action check enables or disables all four arrow buttons, the begin and end
         // buttons alike.
         bool isBeginLineStyle = helper.IsCheckedAction(HCL.ID.ACTION_ID_BEGIN_LINE_STYLE);
         Button beginArrow = widget.Find("IDC_LineBeginStyleButton") as Button;
         if (beginArrow != null)
         {
            beginArrow.IsEnabled = isBeginLineStyle;
            if (isBeginLineStyle)
            {
               // The list lives inside the button. The button copies the image and caption of the
               // list item at the stored index, so it shows the chosen arrow.
               List list = beginArrow.Find("IDC_LineBeginStyleList") as List;
               if (set.ItemExist(PenArchiveID.BeginArrowType))
               {
                  list.SelectedIndex = set.GetUInt(PenArchiveID.BeginArrowType);
                  beginArrow.Image = list.GetItemAt(list.SelectedIndex).Image;
                  beginArrow.ToolTip = list.GetItemAt(list.SelectedIndex).Caption;
               }
               else
               {
                  // With no stored value, the list selection is cleared and the default image is
                  // shown. The tooltip is not changed.
                  list.SelectedIndex = -1;
                  beginArrow.Image = arrowStyleDefaultImage;
               }
            }
            else
            {
               // While disabled, the button shows the default image, and the list selection is
               // left untouched.
               beginArrow.Image = arrowStyleDefaultImage;
            }
         }
         // The begin-size button follows the same steps, using the stored begin arrow length.
         Button beginSizeArrow = widget.Find("IDC_LineBeginSizeButton") as Button;
         if (beginSizeArrow != null)
         {
            beginSizeArrow.IsEnabled = isBeginLineStyle;
            if (isBeginLineStyle)
            {
               List list = beginSizeArrow.Find("IDC_LineBeginSizeList") as List;
               if (set != null && set.ItemExist(PenArchiveID.BeginArrowLength))
               {
                  list.SelectedIndex = set.GetUInt(PenArchiveID.BeginArrowLength);
                  beginSizeArrow.Image = list.GetItemAt(list.SelectedIndex).Image;
                  beginSizeArrow.ToolTip = list.GetItemAt(list.SelectedIndex).Caption;
               }
               else
               {
                  list.SelectedIndex = -1;
                  beginSizeArrow.Image = arrowStyleDefaultImage;
               }
            }
            else
            {
               beginSizeArrow.Image = arrowStyleDefaultImage;
            }
         }
         // The end-arrow button follows the same steps with the end arrow type. It is still
         // enabled by the begin-line-style action check.
         Button endArrow = widget.Find("IDC_LineEndStyleButton") as Button;
         if (endArrow != null)
         {
            endArrow.IsEnabled = isBeginLineStyle;
            if (isBeginLineStyle)
            {
               List list = endArrow.Find("IDC_LineEndStyleList") as List;
               if (set.ItemExist(PenArchiveID.EndArrowType))
               {
                  list.SelectedIndex = set.GetUInt(PenArchiveID.EndArrowType);
                  endArrow.Image = list.GetItemAt(list.SelectedIndex).Image;
                  endArrow.ToolTip = list.GetItemAt(list.SelectedIndex).Caption;
               }
               else
               {
                  list.SelectedIndex = -1;
                  endArrow.Image = arrowStyleDefaultImage;
               }
            }
            else
            {
               endArrow.Image = arrowStyleDefaultImage;
            }
         }
         // The end-size button follows the same steps with the end arrow length.
         Button endSizeArrow = widget.Find("IDC_LineEndSizeButton") as Button;
         if (endSizeArrow != null)
         {
            endSizeArrow.IsEnabled = isBeginLineStyle;
            if (isBeginLineStyle)
            {
               List list = endSizeArrow.Find("IDC_LineEndSizeList") as List;
               if (set.ItemExist(PenArchiveID.EndArrowLength))
               {
                  list.SelectedIndex = set.GetUInt(PenArchiveID.EndArrowLength);
                  endSizeArrow.Image = list.GetItemAt(list.SelectedIndex).Image;
                  endSizeArrow.ToolTip = list.GetItemAt(list.SelectedIndex).Caption;
               }
               else
               {
                  list.SelectedIndex = -1;
                  endSizeArrow.Image = arrowStyleDefaultImage;
               }
            }
            else
            {
               endSizeArrow.Image = arrowStyleDefaultImage;
            }
         }

         set.Dispose();
         set = null;
      }
   }
   #endregion

   #region 간격 채움
   /// <summary>
   /// A stateless helper whose only member is the static Set method.
   /// </summary>
   internal class DonCareMaker
   {
      /// <summary>
      /// Marks every number field of the view and of the views below it as don't-care, so a mixed
      /// or missing value shows no number.
      /// </summary>
      public static void Set(Hnc.Controls.Views.View view)
      {
         // The recursion stops at null. Each view is marked before its children are visited, depth
         // first.
         if (view == null)
            return;
         INumberEditable number = view as INumberEditable;
         if (number != null)
            number.IsDontCare = true;
         foreach (Hnc.Controls.Views.View child in view.Children)
            Set(child);
      }
   }
   #endregion

   #region 부드러운 가장자리
   /// <summary>
   /// 28417, 부드러운가장자리(네온)
   /// </summary>
   internal class SoftEdgeEffectUpdater : HclUpdater
   {
      /// <summary>
      /// Reads the soft-edge effect set. It disables the sub panel when there is no set, and
      /// otherwise writes the edge size into the slider and the spin.
      /// </summary>
      protected override void OnUpdate(Widget widget, int flag)
      {
         if (widget == null)
         {
            return;
         }

         Linear panel = widget as Linear;
         if (panel == null)
         {
            return;
         }

         HclFrame frame = HclApp.Instance.Current;
         if (frame == null)
         {
            return;
         }

         UIHelper helper = frame.GetUIHelper();
         if (helper == null)
         {
            return;
         }

         // A null effect set marks every number field under the whole widget as don't-care, not
         // only those in the sub panel. The sub panel is then disabled.
         HncParameterSet set = helper.GetEffectSet(ParameterType.SoftEdgeEffect);
         if (set == null)
         {
            if (widget.Find("IDC_SoftEdgeEffectSubPanel") != null)
            {
               DonCareMaker.Set(widget);

               Widget subPanel = widget.Find("IDC_SoftEdgeEffectSubPanel") as Widget;
               subPanel.IsEnabled = false;
            }

            return;
         }
         // The sub panel is re-enabled before the set's kind is checked. A set of the wrong kind
         // therefore leaves it enabled with its previous values.
         if (widget.Find("IDC_SoftEdgeEffectSubPanel") != null)
         {
            Widget subPanel = widget.Find("IDC_SoftEdgeEffectSubPanel") as Widget;
            subPanel.IsEnabled = true;
         }

         // The update continues only if the set's ID is the soft-edge set.
         if (set.GetSetID() != Hcl_ParameterSetID.E_EffectSoftEdgeSet)
         {
            set = null;
            return;
         }

         // The size is written as stored, with no percent scaling. The slider and the spin each
         // read it independently.
         Slider sliderSize = panel.Find("IDC_SoftEdgeSizeSlider") as Slider;
         if (sliderSize != null)
         {
            if (set.ItemExist(Hcl_SoftEdgeEffectArchiveID.SoftEdgeSize))
            {
               sliderSize.Value = set.GetFloat(Hcl_SoftEdgeEffectArchiveID.SoftEdgeSize);
            }
            else
            {
               sliderSize.IsDontCare = true;
            }
         }

         Spin spinSize = panel.Find("IDC_SoftEdgeSizeSpin") as Spin;
         if (spinSize != null)
         {
            if (set.ItemExist(Hcl_SoftEdgeEffectArchiveID.SoftEdgeSize))
            {
               spinSize.Value = set.GetFloat(Hcl_SoftEdgeEffectArchiveID.SoftEdgeSize);
            }
            else
            {
               spinSize.IsDontCare = true;
            }
         }

         set = null;
      }
   }
   #endregion

   #region 3차원 효과
   #region 3차원 효과 - 패널
   /// <summary>
   /// Shows or hides the top and bottom bevel groups together, depending on whether the selection
   /// supports bevels.
   /// </summary>
   internal class Shape3DEffectPanelUpdater : HclUpdater
   {
      protected override void OnUpdate(Widget widget, int flag)
      {
         if (widget == null)
         {
            return;
         }

         HclFrame frame = HclApp.Instance.Current;
         if (frame == null)
         {
            return;
         }

         UIHelper helper = frame.GetUIHelper();
         if (helper == null)
         {
            return;
         }

         // Both group boxes are required. If either is missing, neither one's visibility changes.
         GroupBox bevelTopPanel = widget.Find("IDC_ShapeBevelTop") as GroupBox;
         if (bevelTopPanel == null)
         {
            return;
         }
         GroupBox bevelBottomPanel = widget.Find("IDC_ShapeBevelBottom") as GroupBox;
         if (bevelBottomPanel == null)
         {
            return;
         }

         // When IsSupportedBevel is false, both groups are collapsed, and when it is true, both
         // are made visible.
         if (!helper.IsSupportedBevel())
         {
            bevelTopPanel.Visibility = Visibility.Collapsed;
            bevelBottomPanel.Visibility = Visibility.Collapsed;
         }
         else
         {
            bevelTopPanel.Visibility = Visibility.Visible;
            bevelBottomPanel.Visibility = Visibility.Visible;
         }
      }
   }
   #endregion
   #endregion
}
