namespace sydania.Model
{
    /// <summary>
    /// One delivery area of a shop, as the shop forms send it (id as text).
    /// </summary>
    [System.Serializable]
    public class AreaInfo
    {
        private string _AreaId;
        public string AreaId { get { return _AreaId; } set { _AreaId = value; } }
    }
}
