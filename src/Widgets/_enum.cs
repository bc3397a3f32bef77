namespace Hcl.Widgets
{
    /// <summary>
    /// 텍스트 정렬 화면 모드.
    /// </summary>
    public enum ViewMode
    {
        /// <summary>
        /// 기본상태
        /// </summary>
        Base = 0,

        /// <summary>
        /// 구분기호(Delimited).
        /// </summary>
        Delimited,

        /// <summary>
        /// 정폭(FixedWidth).
        /// </summary>
        FixedWidth,

        /// <summary>
        /// 데이터 형식
        /// </summary>
        SetDataFormat
    };

    /// <summary>
    /// 데이터 타입 구분기호/정폭
    /// </summary>
    public enum DataType
    {
        /// <summary>
        /// 구분기호
        /// </summary>
        Delimited = 0,

        /// <summary>
        /// 정폭.
        /// </summary>
        FixedWidth = 1
    }

    /// <summary>
    /// 구분기호 타입.
    /// </summary>
    public enum DelimiterType
    {
        /// <summary>
        /// The values are single bits, so several delimiters can be combined, for example Tab |
        /// Comma gives 5.
        /// </summary>
        Tab = 1,
        Semicolon = (1 << 1),
        Comma = (1 << 2),
        Space = (1 << 3),
        Etc = (1 << 4),
    }

    /// <summary>
    /// 텍스트 구분 기호.
    /// </summary>
    public enum BunchType
    {
        /// <summary>
        /// 큰 따옴표 구분.
        /// </summary>
        DoubleQuote = 0,

        /// <summary>
        /// 작은 따옴표 구분.
        /// </summary>
        SingleQuote,

        /// <summary>
        /// 없음 
        /// </summary>
        None
    }

    /// <summary>
    /// 데이터 포맷 타입.
    /// </summary>
    public enum DataFormatType
    {
        /// <summary>
        /// 표준 포맷.
        /// </summary>
        Standard = 0,

        /// <summary>
        /// 문자열 포맷.
        /// </summary>
        String,
        /// <summary>
        /// 날짜 포맷.
        /// </summary>
        Date,
        /// <summary>
        /// 열 건너뛰기.
        /// </summary>
        Except
    }
}
