namespace RalleRex.Excel
{
    public class ExcelPageSetupObj
    {
        /// <summary>
        /// Specifies the standard paper size to be used when printing the document.
        /// </summary>
        private ExcelPageSizes _PageSize;
        /// <summary>
        /// Indicates a printed page orientated so the width is greater than the height.
        /// </summary>
        private bool _IsLandscape;
        /// <summary>
        /// Stays false unless set, so pages print at normal scale.
        /// </summary>
        private bool _IsFitToPage;
        private double _LeftMargin = 0;
        private double _TopMargin = 0;
        private double _RightMargin = 0;
        private double _BottomMargin = 0;
        /// <summary>
        /// Initializes a new instance of the ExcelPageSetupObj class.
        /// </summary>
        public ExcelPageSetupObj()
        {
            // Defaults are A4 landscape without fit-to-page; callers only need to set what
            // differs.
            this.PageSize = ExcelPageSizes.A4;
            this.IsLandscape = true;

            // Margins start at -1, which marks them as unset; the field initializers of 0 are
            // always overwritten here, so a consumer must treat negative values as "use default"
            // rather than as a zero margin.
            this.LeftMargin = -1;
            this.TopMargin = -1;
            this.RightMargin = -1;
            this.BottomMargin = -1;

            this.IsFitToPage = false;
        }
        /// <summary>
        /// Gets or sets the standard paper size to be used when printing the document.
        /// </summary>
        public ExcelPageSizes PageSize
        {
            get { return _PageSize; }
            set { _PageSize = value; }
        }
        /// <summary>
        /// Gets or sets whether printed page orientated so the width is greater than the height (Landscape).
        /// </summary>
        public bool IsLandscape
        {
            get { return _IsLandscape; }
            set { _IsLandscape = value; }
        }
        /// <summary>
        /// Gets or sets whether to fit to page.
        /// </summary>
        public bool IsFitToPage
        {
            get { return _IsFitToPage; }
            set { _IsFitToPage = value; }
        }
        /// <summary>
        /// Left margin; -1 after construction means unset, any non-negative value is an explicit
        /// margin.
        /// </summary>
        public double LeftMargin
        {
            get { return _LeftMargin; }
            set { _LeftMargin = value; }
        }
        public double TopMargin
        {
            get { return _TopMargin; }
            set { _TopMargin = value; }
        }
        public double RightMargin
        {
            get { return _RightMargin; }
            set { _RightMargin = value; }    
        }
        public double BottomMargin
        {
            get { return _BottomMargin; }
            set { _BottomMargin = value; }
        }
    }
}//RalleRex.Excel
