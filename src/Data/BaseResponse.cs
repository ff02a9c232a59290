namespace AlneTro.Data
{
    /// <summary>
    /// Common gateway reply fields read by MakeResponse for every trade type.
    /// </summary>
    public class BaseResponse
    {
        /// <summary>
        /// 底层平台返回码，与http状态码一致
        /// </summary>
        public int return_code;
        public string return_msg;
        private string error_code;
        private string error_msg;
        public string sign;

        /// <summary>
        /// The gateway's error code and message of a failed trade, for every reply type.
        /// </summary>
        public string Error_code
        {
            get { return error_code; }
            set { error_code = value; }
        }

        public string Error_msg
        {
            get { return error_msg; }
            set { error_msg = value; }
        }
    }
}
