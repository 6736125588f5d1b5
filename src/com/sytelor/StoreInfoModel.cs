namespace com.sytelor
{
    /// <summary>
    /// 门店信息
    /// </summary>
    public class StoreInfoModel
    {
        public string name;
    }
}
