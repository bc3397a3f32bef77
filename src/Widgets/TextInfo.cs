using System.Collections.ObjectModel;

namespace Hcl.Widgets
{
    /// <summary>
    /// 텍스트 정렬 정보입니다.
    /// </summary>
    public sealed class TextInfo
    {
        /// <summary>
        /// TextInfo 클래스의 새 인스턴스를 초기화합니다.
        /// </summary>
        public TextInfo(int rowIndex, string convertText, string originText)
        {
            // All three values are fixed at construction, because the setters are private.
            RowIndex = rowIndex;
            ConvertText = convertText;
            OriginText = originText;
        }
        /// <summary>
        /// 행 인덱스를 가져옵니다.
        /// </summary>
        public int RowIndex { get; private set; }
        /// <summary>
        /// 치환된 텍스트를 가져옵니다.
        /// </summary>
        public string ConvertText { get; private set; }
        /// <summary>
        /// 원본 포맷 텍스트를 가져옵니다.
        /// </summary>
        public string OriginText { get; private set; }
        /// <summary>
        /// 문자열 배열 형식을 가져옵니다.
        /// </summary>
        public ObservableCollection<string> TextArr
        {
            get
            {
                // The collection is created lazily on first access, so this getter never returns
                // null.
                if (textArr == null)
                    textArr = new ObservableCollection<string>();

                return textArr;
            }
        }
        private ObservableCollection<string> textArr;
    }
}
