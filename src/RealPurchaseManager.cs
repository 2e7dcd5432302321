/*
 * Starts a Facebook canvas payment, and only when running as a web player. A Parse query finds the
 * OGProduct row whose ProductId matches, and a first continuation fetches it and stores its "Url"
 * in a static field. A second continuation queues InitiateCanvasPayment on
 * MainThreadCallbackCaller. That method opens the pay dialog when a URL was found, and otherwise
 * unlocks the YRD pack buttons. The static URL is the only state passed from the task
 * continuations to the main thread.
 */
using UnityEngine;
using Facebook;
using System;
using System.Threading.Tasks;
using Parse;

public class RealPurchaseManager : MonoBehaviour {

    private static string m_OgProductUrl;

    /// <summary>
    /// This runs as a task continuation, not necessarily on the main thread. On a faulted or
    /// canceled query it returns early, which leaves the URL empty.
    /// </summary>
    private static Action<Task<ParseObject>> onProductQueried = (t) => {

        Debug.Log("Is Completed : " + t.IsCompleted.ToString() + " Is Faulted : " + t.IsFaulted.ToString() + " Is Canceled : " + t.IsCanceled.ToString());
        Debug.Log("[RealPurchaseManager] TryRealPurchase : ENTERING T TASK");

        if (t.IsFaulted || t.IsCanceled) {
            Debug.LogWarning("[RealPurchaseManager] TryRealPurchase : NO RESULT FOR QUERY OR ERROR OR CANCELED");

            foreach (Exception e in t.Exception.InnerExceptions) {
                Debug.Log("WARNING IS : " + e.GetType().ToString() + " with text : " + e.Message + "and more : ");
            }
            return;
        }

        Debug.Log("ABOUT TO FETCH RESULT");
        // Query Successful ! 
        ParseObject product = t.Result;
        // Wait blocks this continuation until the fetch finishes, so the Get that follows reads
        // the fetched fields.
        product.FetchAsync().Wait();
        Debug.Log("FINISHED FETCHING");
        m_OgProductUrl = product.Get<string>("Url");
        Debug.Log("FETCHED URL IS : " + m_OgProductUrl);
    };
    
    /// <summary>
    /// This task faults only if onProductQueried threw. A failed query therefore still reaches
    /// InitiateCanvasPayment with an empty URL, which unlocks the buttons.
    /// </summary>
    private static Action<Task> onProductUrlFetched = (y) => {
        Debug.Log("[RealPurchaseManager] TryRealPurchase : ENTERING Y TASK");
        if (y.IsFaulted || y.IsCanceled) { Debug.LogWarning("[RealPurchaseManager] TryRealPurchase : Y TASK FAILED"); return; }
        // The payment call is queued rather than made here because this continuation may run off
        // the Unity main thread.
        MainThreadCallbackCaller.Instance.CallbackList.Enqueue(InitiateCanvasPayment);
    };

    public static void TryRealPurchase(string productId)
    {
        if (Application.isWebPlayer) {
            
            // The URL is cleared first so that a value from an earlier purchase is never reused.
            m_OgProductUrl = string.Empty;
            /* The tasks below hand their callback to the main thread caller: make it here, on the main thread */
            MainThreadCallbackCaller l_Caller = MainThreadCallbackCaller.Instance;
            
            /* Query OG Product with given product ID */
            ParseQuery<ParseObject> query = ParseObject.GetQuery("OGProduct").WhereEqualTo("ProductId", productId);
            // The order is: query, then fetch the URL, then queue the payment.
            query.FirstAsync().ContinueWith(onProductQueried).ContinueWith(onProductUrlFetched);
        }
    }

    public static void InitiateCanvasPayment()
    {
        // The purchase id is the user id, a dash, and the local time of day.
        string purchaseId = FB.UserId + "-" + DateTime.Now.ToLongTimeString();
        if (!m_OgProductUrl.Equals(string.Empty)) {
            FB.Canvas.Pay(m_OgProductUrl, "purchaseitem", 1, null, null, purchaseId, null, null, CanvasPayCallback);
        } else {
            SB_BuyYRDPack.UnlockYRDPackButtons();
        }
    }

    public static void CanvasPayCallback(FBResult result)
    {
        // Order of events : show dialog -> Validation -> CanvasPayCallback -> Confirmation

        JSONObject l_Json = new JSONObject(result.Text);
        
        // The status is only logged; the buttons are unlocked whatever it says.
        string l_Status = l_Json.GetField("status").str;

        Debug.Log("CALLBACK Result :" + result.Text);
        Debug.Log("CALLBACK STATUS : " + l_Status);

        // If mission area : Unlock yrd pack buttons in case third party app unlocked it 
        SB_BuyYRDPack.UnlockYRDPackButtons();
    }

}
