/*
 * Opens the platform mail client through a mailto URI. The constructor reads the support address
 * from the misc config, and SendFeedBack passes that address and a fixed subject to SendMail.
 */
using System;
using System.Collections;
using UnityEngine;

public class EmailSender
{

	private const string MISC_CONF = "Configs/misc";
	private string _supportEmail;

	public EmailSender (){
		Hashtable table = ConfigLoader.LoadFromResource (MISC_CONF);
		_supportEmail = table ["support_email"].ToString();

	}

	public void SendMail(Hashtable ht)
	{
		DebugUtils.Assert (ht.ContainsKey ("email"), "address is null");
		String email = ht ["email"].ToString ();
		String subject = string.Empty;
		String body = string.Empty;

		if (ht.ContainsKey ("subject")) {
			subject = ht ["subject"].ToString ();
		}

		if (ht.ContainsKey ("body")) {
			body = ht ["body"].ToString ();
		}

		// A missing subject or body becomes empty, so the URI still ends in "?subject=&body=" with
		// blank values.
		String uri = string.Format("mailto:{0}?subject={1}&body={2}", email, subject, body);
		Application.OpenURL(uri);
	}

	public void SendFeedBack()
	{
		SendMail (new Hashtable () {
			{"email", _supportEmail},
			{"subject", "Need Help For " + Config.APP_DISPLAY_NAME}
		});
	}
}
