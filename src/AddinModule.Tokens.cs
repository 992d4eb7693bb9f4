using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using AddinExpress.MSO;
using Newtonsoft.Json.Linq;

namespace ZalraZo
{
	public partial class AddinModule : ADXAddinModule
	{
		object pushthreadLock = new object();

		#region License file
		/// <summary>
		/// Reads the licence state from license.dat: EcoFolder first, then the shared copy under
		/// PubFolder\ECO (License.cs deletes both on deactivation). The file holds the activation
		/// server's reply as received (SUPP_WEF); the licence fields inside it are in a form that
		/// only the licensing code can check, and that code is not part of this tree. So a stored
		/// file is never taken as a licence here: the add-in stays in trial mode, and licExpired
		/// tells whether the trial date (expd) has passed.
		/// </summary>
		public void SUPP_REF(string fileName)
		{
			isLicensed = false;
			myLICname = "";
			mySerialNo = "";
			myKeySerial = "";
			myEdition = "";

			string licfile = EcoFolder + "\\" + fileName;
			if (!File.Exists(licfile) && PubFolder != null && PubFolder != "")
				licfile = PubFolder + "\\ECO\\" + fileName;

			if (File.Exists(licfile))
				UTL_save_log(string.Format("{0,-20} {1} ({2})", DateTime.UtcNow.ToString(), res32, licfile));

			licExpired = !isLicensed && DateTime.Now.Date > expd;
		}

		/// <summary>
		/// Stores content (the activation server's reply) as EcoFolder\fileName, replacing an older
		/// file.
		/// </summary>
		public void SUPP_WEF(string content, string fileName)
		{
			if (!Directory.Exists(EcoFolder))
				Directory.CreateDirectory(EcoFolder);

			File.WriteAllText(EcoFolder + "\\" + fileName, content);
		}
		#endregion

		#region OAuth refresh
		/// <summary>
		/// Google: a refresh grant for the token endpoint that pairs with the consent page of
		/// OAuthWindow. The refresh token is the profile's password, the access token its account.
		/// </summary>
		public bool UTL_refresh_gmail_access_token(int id)
		{
			return SUPP_refresh_access_token(id, "https://accounts.google.com/o/oauth2/token", "YOUR_CLIENT_ID.apps.googleusercontent.com", "YOUR_CLIENT_SECRET", false);
		}

		/// <summary>
		/// Outlook.com (Live Connect): refresh grant against the Live token endpoint.
		/// </summary>
		public bool UTL_refresh_outlook_access_token(int id)
		{
			return SUPP_refresh_access_token(id, "https://login.live.com/oauth20_token.srf", "YOUR_CLIENT_ID", "YOUR_CLIENT_SECRET", false);
		}

		/// <summary>
		/// Office 365 (Microsoft Graph): refresh grant against the common endpoint that the profile's
		/// server address names (https://login.microsoftonline.com/common).
		/// </summary>
		public bool UTL_refresh_365_access_token(int id)
		{
			return SUPP_refresh_access_token(id, "https://login.microsoftonline.com/common/oauth2/v2.0/token", "YOUR_CLIENT_ID", "", false);
		}

		/// <summary>
		/// Toodledo: refresh grant; Toodledo takes the client id and secret as Basic authentication.
		/// </summary>
		public bool UTL_refresh_toodledo_access_token(int id)
		{
			return SUPP_refresh_access_token(id, "https://api.toodledo.com/3/account/token.php", "YOUR_CLIENT_ID", "YOUR_CLIENT_SECRET", true);
		}

		/// <summary>
		/// Posts a refresh_token grant with the refresh token kept in prefPassword[id]. On success the
		/// new access token goes into prefAccount[id] (the callers hand it to the client as its user
		/// name), a rotated refresh token into prefPassword[id], and the profile is saved. Any failure
		/// (no refresh token, no network, a refused grant) gives false.
		/// </summary>
		bool SUPP_refresh_access_token(int id, string tokenUrl, string clientId, string clientSecret, bool basicAuth)
		{
			if (prefPassword[id] == null || prefPassword[id] == "")
				return false;

			try
			{
				string postData = "grant_type=refresh_token&refresh_token=" + Uri.EscapeDataString(prefPassword[id]);
				if (!basicAuth)
				{
					postData += "&client_id=" + Uri.EscapeDataString(clientId);
					if (clientSecret != "")
						postData += "&client_secret=" + Uri.EscapeDataString(clientSecret);
				}

				HttpWebRequest request = (HttpWebRequest)WebRequest.Create(tokenUrl);
				request.Method = "POST";
				request.ContentType = "application/x-www-form-urlencoded";
				request.Timeout = 30000;
				if (basicAuth)
					request.Headers.Add("Authorization", "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(clientId + ":" + clientSecret)));

				byte[] body = Encoding.UTF8.GetBytes(postData);
				request.ContentLength = body.Length;
				using (Stream requestStream = request.GetRequestStream())
					requestStream.Write(body, 0, body.Length);

				string answer;
				using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
				using (StreamReader reader = new StreamReader(response.GetResponseStream()))
					answer = reader.ReadToEnd();

				JObject json = JObject.Parse(answer);
				string accessToken = (string)json["access_token"];
				if (accessToken == null || accessToken == "")
					throw new System.Exception("no access_token in the answer");

				prefAccount[id] = accessToken;
				string refreshToken = (string)json["refresh_token"];
				if (refreshToken != null && refreshToken != "")
					prefPassword[id] = refreshToken;

				UTL_save_user_file(id);
				UTL_save_log(string.Format("{0,-20} Profile {1} Access token refreshed", DateTime.UtcNow.ToString(), (id + 1).ToString()));
				return true;
			}
			catch (System.Exception ex)
			{
				UTL_save_log(string.Format("{0,-20} Profile {1} Access token refresh FAIL Error=\"{2}\"", DateTime.UtcNow.ToString(), (id + 1).ToString(), ex.Message));
				return false;
			}
		}
		#endregion

		#region Push
		/// <summary>
		/// The global off switch for the Google and Microsoft push webhooks. No setting for it exists
		/// in the add-in, so push is on wherever its profile is set up.
		/// </summary>
		public bool UTL_is_GCPN_disabled()
		{
			return false;
		}

		/// <summary>
		/// Starts the push thread unless it is already running, and clears the restart request that
		/// the sync thread raises when it finds the thread stopped.
		/// </summary>
		public void UTL_start_pushthread()
		{
			lock (pushthreadLock)
			{
				bPushThreadNeedToBeRestarted = false;

				if (pushthread != null && pushthread.IsAlive)
					return;

				// A foreground thread like the sync thread: the sync thread's restart test compares
				// ThreadState with Stopped alone. Between polls it checks bStopThread every second.
				pushthread = new Thread(UTL_push_procedure);
				pushthread.Start();
			}
		}

		/// <summary>
		/// The push thread. Every 10 seconds it asks the relay that receives the webhook calls
		/// whether a notification came for the registered Google Calendar channel (and the Gmail
		/// inbox watch) or the Microsoft Graph subscription; the relay answers the notifications
		/// queued for that id, "" when there are none.
		/// - Google Calendar: unless the add-in's own uploads are being ignored, a push-only pass
		///   that takes in the Gmail profile's calendar is brought forward.
		/// - Gmail: the inbox check (sound and send/receive) runs.
		/// - Microsoft: a full pass is brought forward.
		/// An expired registration is renewed once; when nothing is registered any more the thread
		/// ends, and the sync thread starts it again once a registration exists.
		/// </summary>
		private void UTL_push_procedure(object user)
		{
			int pollTime = 10000;
			int waited = 0;

			while (bStopThread == false)
			{
				Thread.Sleep(1000);
				if (bStopThread)
					return;

				waited += 1000;
				if (waited < pollTime || bNetworkUp == false)
					continue;
				waited = 0;

				bool bWatching = false;

				// Google Calendar channel and Gmail watch (slot gmailprofileno)
				if (prefEnabled[gmailprofileno] != "FALSE" && prefCalURL[gmailprofileno] != "" && !UTL_is_GCPN_disabled() &&
					pushNotifyChannelId[gmailprofileno] != "" && pushNotifyResourceId[gmailprofileno] != "")
				{
					long expirationTick = 0;
					if (!long.TryParse(pushNotifyExpiration[gmailprofileno], out expirationTick) || UnixTimeNow() * 1000 >= expirationTick)
					{
						UTL_start_google_push_notification_webhook(null);
						long.TryParse(pushNotifyExpiration[gmailprofileno], out expirationTick);
					}

					if (UnixTimeNow() * 1000 < expirationTick)
					{
						bWatching = true;
						string answer = SUPP_poll_push_relay("https://push.example/notifications/GooglePushService.php?channelid=" + Uri.EscapeDataString(pushNotifyChannelId[gmailprofileno]) + "&resourceid=" + Uri.EscapeDataString(pushNotifyResourceId[gmailprofileno]));
						if (answer != "" && !bIgnoringGooglePushNotificationCaldav)
						{
							UTL_save_log(string.Format("{0,-20} Profile {1} GCPN notification received", DateTime.UtcNow.ToString(), (gmailprofileno + 1).ToString()), 2);
							bPushNotificationTriggeredCaldav = true;
							sync_specified_profile = gmailprofileno;
							UTL_sync_sooner(1000);
						}

						if (bGmailPushNotification && prefGMAIL[gmailprofileno] != "")
						{
							answer = SUPP_poll_push_relay("https://push.example/notifications/GooglePushService.php?email=" + Uri.EscapeDataString(prefGMAIL[gmailprofileno]));
							if (answer != "")
							{
								UTL_save_log(string.Format("{0,-20} Profile {1} GMPN notification received", DateTime.UtcNow.ToString(), (gmailprofileno + 1).ToString()), 2);
								UTL_Gmail_Push_CheckMail(prefGMAIL[gmailprofileno]);
							}
						}
					}
				}

				// Microsoft Graph subscription (slot microsoftprofileno)
				if (prefEnabled[microsoftprofileno] != "FALSE" && prefCalURL[microsoftprofileno] != "" && !UTL_is_GCPN_disabled() &&
					pushNotifyChannelId[microsoftprofileno] != "")
				{
					DateTime expirationTime;
					bool bValid = DateTime.TryParse(pushNotifyExpiration[microsoftprofileno], culture_en, dtstyles, out expirationTime) && DateTime.Now < expirationTime;
					if (!bValid)
					{
						UTL_start_microsoft_push_notification_webhook(null);
						bValid = DateTime.TryParse(pushNotifyExpiration[microsoftprofileno], culture_en, dtstyles, out expirationTime) && DateTime.Now < expirationTime;
					}

					if (bValid)
					{
						bWatching = true;
						string answer = SUPP_poll_push_relay("https://push.example/notifications/MSGraphPushService.php?subscriptionid=" + Uri.EscapeDataString(pushNotifyChannelId[microsoftprofileno]) + "&clientstate=" + Uri.EscapeDataString(myPCname));
						if (answer != "")
						{
							UTL_save_log(string.Format("{0,-20} Profile {1} MCPN notification received", DateTime.UtcNow.ToString(), (microsoftprofileno + 1).ToString()), 2);
							sync_specified_profile = -1;
							UTL_sync_sooner(1000);
						}
					}
				}

				if (!bWatching)
					return;
			}
		}

		/// <summary>
		/// One GET to the push relay; its answer trimmed, or "" when it has nothing or cannot be
		/// reached.
		/// </summary>
		string SUPP_poll_push_relay(string url)
		{
			try
			{
				HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
				request.Method = "GET";
				request.Timeout = 30000;
				using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
				using (StreamReader reader = new StreamReader(response.GetResponseStream()))
					return reader.ReadToEnd().Trim();
			}
			catch (System.Exception)
			{
				return "";
			}
		}
		#endregion
	}
}
