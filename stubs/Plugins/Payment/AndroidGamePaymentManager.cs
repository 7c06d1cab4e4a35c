// Stand-in for the Android billing plugin's AndroidGamePaymentManager: records each purchase request
// and answers unpaid, so nothing is bought unless a test's own call sets Pays.
using System.Collections.Generic;

public static class AndroidGamePaymentManager
{
    /// <summary>
    /// Whether a purchase is paid; false unless a test sets it. Nothing in the game sets it.
    /// </summary>
    public static bool Pays;

    /// <summary>
    /// Every sku asked for, in order.
    /// </summary>
    public static List<string> Requests = new List<string>();
    /// <summary>
    /// The skus paid for; stays empty while Pays is false.
    /// </summary>
    public static List<string> Bought = new List<string>();

    private static bool _isInited;

    public static bool isInited
    {
        get { return _isInited; }
    }

    public static void init()
    {
        _isInited = true;
    }

    public static void purchase(string sku)
    {
        Requests.Add(sku);
        if (Pays)
        {
            Bought.Add(sku);
        }
    }
}
