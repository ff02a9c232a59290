/*
 * Holds one stored set of gateway settings that PosBussiness loads by interface id. Url is the
 * base address each call extends with an endpoint path, and Appkey and Appsecret become the access
 * id and signing secret.
 */
namespace AlneTro.Data
{
    public class InterfaceParam
    {
        private int id;   //插入行ID
        public int Id
        {
            get { return id; }
            set { id = value; }
        }

        private string name;   //名称
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        private string url;   //url
        public string Url
        {
            get { return url; }
            set { url = value; }
        }

        private string appkey;   //appkey
        public string Appkey
        {
            get { return appkey; }
            set { appkey = value; }
        }

        private string appsecret;   //appsecret
        public string Appsecret
        {
            get { return appsecret; }
            set { appsecret = value; }
        }

        private string val1;   //val1
        public string Val1
        {
            get { return val1; }
            set { val1 = value; }
        }

        /// <summary>
        /// Only MicroPay reads this value, as the merchant number; Val1 is not read in the code
        /// here.
        /// </summary>
        private string val2;   //val2
        public string Val2
        {
            get { return val2; }
            set { val2 = value; }
        }
    }
}
