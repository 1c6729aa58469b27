/*
 * Plain return containers that hold only field or property values with empty or zero defaults and
 * run no logic. The two types marked Serializable can be written by the runtime's serializers, and
 * MealListReturn starts with an empty PageInfo.
 */
using System;

public class OrderTableReturn
{
    public int TotalAmount = 0;
    public string ListStr = "";
    public int MealBoxIndex = 0;
    public string DeliverDate = "";
    public string DeliverDateShow = "";
    public int OrderIntegral = 0;
}

public class checkorderRet
{
    public int state = 0;
    public string alert = string.Empty;
}

[Serializable]
public class MealListReturn
{
    private string _ListStr = "";
    private string _PriceListStr = "";
    public sydania.Model.PageInfo PageInfo = new sydania.Model.PageInfo();

    public string ListStr
    {
        get { return _ListStr; }
        set { _ListStr = value; }
    }

    public string PriceListStr
    {
        get { return _PriceListStr; }
        set { _PriceListStr = value; }
    }
}

[Serializable]
public class PriceListReturn
{
    public string PriceListStr = "";
    public int Count = 0;
    public float FirstPrice = 0f;
}
