// Stand-in for the Facebook plugin's SPFacebook: a sign-in that succeeds at once and is kept as a
// session until Logout; app requests and posts are only recorded.
using System;
using System.Collections;
using System.Collections.Generic;

public class SPFacebook : SA_Singleton<SPFacebook>
{
    /// <summary>
    /// The token of the kept session; it outlives the component, as the device's session would.
    /// </summary>
    private static string _keptToken;

    public Action OnInitCompleteAction = delegate { };
    public Action<FBResult> OnAuthCompleteAction = delegate { };
    public Action<FBResult> OnPostingCompleteAction = delegate { };

    /// <summary>
    /// The messages given to AppRequest, in order.
    /// </summary>
    public List<string> AppRequests = new List<string>();
    /// <summary>
    /// The arguments given to each Post (toId, link, linkName, linkCaption, linkDescription, picture).
    /// </summary>
    public List<string[]> Posts = new List<string[]>();

    private bool _isLoggedIn;
    private string _accessToken;

    public bool IsLoggedIn
    {
        get { return _isLoggedIn; }
    }

    public string AccessToken
    {
        get { return _accessToken; }
    }

    /// <summary>
    /// Raises OnInitCompleteAction; a kept session logs in again one frame later.
    /// </summary>
    public void Init()
    {
        OnInitCompleteAction();
        if (_keptToken != null && !_isLoggedIn)
        {
            StartCoroutine(RestoreSession());
        }
    }

    public void Login(string scopes)
    {
        _keptToken = Guid.NewGuid().ToString("N");
        _isLoggedIn = true;
        _accessToken = _keptToken;
        OnAuthCompleteAction(new FBResult { Text = "{\"access_token\":\"" + _accessToken + "\"}" });
    }

    public void Logout()
    {
        _keptToken = null;
        _isLoggedIn = false;
        _accessToken = null;
    }

    public void AppRequest(string message)
    {
        AppRequests.Add(message);
    }

    public void Post(string toId, string link, string linkName, string linkCaption, string linkDescription, string picture)
    {
        Posts.Add(new[] { toId, link, linkName, linkCaption, linkDescription, picture });
        OnPostingCompleteAction(new FBResult { Text = link });
    }

    private IEnumerator RestoreSession()
    {
        yield return null;
        if (_keptToken != null && !_isLoggedIn)
        {
            _isLoggedIn = true;
            _accessToken = _keptToken;
        }
    }
}
