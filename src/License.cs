/*
 * Shows a Windows Forms dialog that activates or deactivates a license key through a remote web
 * service, and defines a separate ListView column comparer. The constructor reads the language,
 * license state and display options from the shared AddinModule.CurrentInstance. It fills the res
 * text fields and sets the controls either to the unlicensed layout (enter a key, activate) or to
 * the licensed layout (fields locked, deactivate). AC_CHANGE enables the button only for
 * 29-character keys with five dash-separated parts. The button's text, either res01 or res02, acts
 * as the state flag that decides whether AC_CLICK sends an APPLY_CODE or a PURGE_CODE request.
 * AC_CLICK reads newline-separated FAILURE= and EN= replies, writes or deletes license.dat through
 * the add-in, then re-reads isLicensed to switch the form's layout.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Linq;

namespace ZalraZo
{

	/// <summary>
	/// This class is an implementation of the 'IComparer' interface.
	/// </summary>
	public class ListViewColumnSorter : IComparer
	{
		/// <summary>
		/// Specifies the column to be sorted
		/// </summary>
		private int ColumnToSort;
		/// <summary>
		/// Specifies the order in which to sort (i.e. 'Ascending').
		/// </summary>
		private SortOrder OrderOfSort;
		/// <summary>
		/// Case insensitive comparer object
		/// </summary>
		private CaseInsensitiveComparer ObjectCompare;

		/// <summary>
		/// Class constructor.  Initializes various elements
		/// </summary>
		public ListViewColumnSorter()
		{
			// Initialize the column to '0'
			ColumnToSort = 0;

			// Initialize the sort order to 'none'
			OrderOfSort = SortOrder.None;

			// Initialize the CaseInsensitiveComparer object
			ObjectCompare = new CaseInsensitiveComparer();
		}

		/// <summary>
		/// This method is inherited from the IComparer interface.  It compares the two objects passed using a case insensitive comparison.
		/// </summary>
		/// <param name="x">First object to be compared</param>
		/// <param name="y">Second object to be compared</param>
		/// <returns>The result of the comparison. "0" if equal, negative if 'x' is less than 'y' and positive if 'x' is greater than 'y'
		/// </returns>
		public int Compare(object x, object y)
		{
			// Both arguments must be ListViewItem, or the casts below throw InvalidCastException.
			// A SortColumn past an item's SubItems count makes the indexer throw. Values are
			// compared as text, so "10" sorts before "9", and "apple" against "APPLE" gives 0.
			int compareResult;
			ListViewItem listviewX, listviewY;

			// Cast the objects to be compared to ListViewItem objects
			listviewX = (ListViewItem)x;
			listviewY = (ListViewItem)y;

			// Compare the two items
			compareResult = ObjectCompare.Compare(listviewX.SubItems[ColumnToSort].Text, listviewY.SubItems[ColumnToSort].Text);

			// Calculate correct return value based on object comparison
			if (OrderOfSort == SortOrder.Ascending)
			{
				// Ascending sort is selected, return normal result of compare operation
				return compareResult;
			}
			else if (OrderOfSort == SortOrder.Descending)
			{
				// Descending sort is selected, return negative result of compare operation
				return (-compareResult);
			}
			else
			{
				// Return '0' to indicate they are equal
				return 0;
			}
		}


		/// <summary>
		/// Index of the subitem that Compare reads from each row; 0 is the row's main text. Change
		/// it before the ListView sorts again, or the old column stays in effect.
		/// </summary>
		public int SortColumn
		{
			set
			{
				ColumnToSort = value;
			}
			get
			{
				return ColumnToSort;
			}
		}
		/// <summary>
		/// Direction applied to the raw comparison. Ascending keeps the sign and Descending negates
		/// it, so "apple" against "Banana" turns from negative to positive. None makes every pair
		/// compare equal.
		/// </summary>
		public SortOrder Order
		{
			set
			{
				OrderOfSort = value;
			}
			get
			{
				return OrderOfSort;
			}
		}

	}

	/// <summary>
	/// Activation dialog whose controls, captions and network calls all depend on the state of
	/// ThisAddIn.
	/// </summary>
	public class License : System.Windows.Forms.Form
	{		
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label label1;
		/// <summary>
		/// Activation key box; AC_CHANGE and AC_CLICK both need its text to be exactly 29
		/// characters.
		/// </summary>
		private System.Windows.Forms.TextBox AC;
		private System.Windows.Forms.Button AC_BUTTON;
		/// <summary>
		/// Shows the licensed edition name; it is left empty when the edition string is not one of
		/// the three known values.
		/// </summary>
		private System.Windows.Forms.Label ver;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.ProgressBar PROGRESS;
		private System.Windows.Forms.Label label2;
		/// <summary>
		/// Licensee name box, capped at 32 characters by InitializeComponent. AC_CLICK refuses to
		/// run while it is empty.
		/// </summary>
		private System.Windows.Forms.TextBox TITLEBOX;

		/// <summary>
		/// Shared add-in instance. It supplies the language, license state, folders and proxy
		/// credentials, and it performs the file reads and writes for license.dat.
		/// </summary>
		AddinModule ThisAddIn;
		/// <summary>
		/// Accepts a server certificate only when the TLS handshake reported no policy errors at
		/// all.
		/// </summary>
		static bool ValidateRemoteCertificate(object sender, System.Security.Cryptography.X509Certificates.X509Certificate cert, System.Security.Cryptography.X509Certificates.X509Chain chain, System.Net.Security.SslPolicyErrors error)
		{
			if (error == System.Net.Security.SslPolicyErrors.None)
				return true;

			return false;
		}

		public License()
		{
			// Must be assigned first, because the language check and every branch below read from
			// it.
			ThisAddIn = AddinModule.CurrentInstance;

			//
			//Language support
			//

			if (ThisAddIn.LANGID == "AR")
			{
				// Right-to-left layout is set before InitializeComponent so that the controls are
				// created already mirrored for Arabic.
				this.RightToLeftLayout = true;
				this.RightToLeft = RightToLeft.Yes;
			}

			InitializeComponent();

			// Stays disabled until AC_CHANGE sees a well-formed key, including when the form opens
			// empty.
			AC_BUTTON.Enabled = false;

			// Each language block overwrites res01 to res05 and res09. An unlisted LANGID keeps
			// the English field initializers, which run before this constructor body.
			if (ThisAddIn.LANGID == "ZH_TW")
			{
				res01 = "啟用授權";
				res02 = "註銷授權";
				if (ThisAddIn.HideLogoButtons)
				{
					res03 = "輸入有效的啟動序號並按下啟用授權按鈕以進行 " + ThisAddIn.repName + " 授權動作";
				}
				else
				{
					res03 = "輸入有效的啟動序號並按下啟用授權按鈕以進行 ECO 授權動作";
				}
				res04 = "授權給下列人士使用";
				res05 = "請於 '授權給下列人士使用' 中輸入被授權人代號";
				if (ThisAddIn.HideLogoButtons)
				{
					res09 = "按下註銷授權以取消 " + ThisAddIn.repName + " 在此台電腦的使用授權";
				}
				else
				{
					res09 = "按下註銷授權以取消 ECO 在此台電腦的使用授權";
				}
			}

			if (ThisAddIn.LANGID == "ZH_CN")
			{
				res01 = "启用授权";
				res02 = "注销授权";
				res03 = "输入有效的启动序号并按下启用授权按钮以进行 ECO 授权动作";
				res04 = "授权给下列人士使用";
				res05 = "请于 '授权给下列人士使用' 中输入被授权人代号";
				res09 = "按下注销授权以取消 ECO 在此台计算机的用户许可证";
			}

			if (ThisAddIn.LANGID == "IN")
			{
				res01 = "सक्रिय करें";
				res02 = "निष्क्रिय";
				res03 = "एक मान्य सक्रियण कुंजी पारिस्थितिकी की यह प्रति लाइसेंस के लिए दर्ज करें";
				res04 = "लाइसेंस के लिए";
				res05 = "कृपया अपना नाम 'लाइसेंस के लिए' में दर्ज करें";
				res09 = "कृपया सक्रियण कुंजी को निरस्त करने के लिए निष्क्रिय करें";
			}

			if (ThisAddIn.LANGID == "ID")
			{
				res01 = "Aktifkan";
				res02 = "Nonaktifkan";
				res03 = "Masukkan Kunci Pengaktifan yang sah untuk melisensikan salinan ECO ini";
				res04 = "Lisensikan Ke";
				res05 = "Silakan masukkan nama anda dalam 'Lisesnsikan Ke'";
				res09 = "Tekan nonaktifkan untuk membatalkan Kunci Pengaktifan anda";
			}

			if (ThisAddIn.LANGID == "FI")
			{
				res01 = "Aktivoi";
				res02 = "Deaktivoi";
				res03 = "Lisää validi aktivointiavain lisensoidaksesi tämä Eco-ohjelma";
				res04 = "Lisensoi";
				res05 = "Ole hyvä ja lisää nimesi kohtaan 'Lisensoi'";
				res09 = "Paina Deaktivoi deaktivoidaksesi aktivointiavaimesi";
			}

			if (ThisAddIn.LANGID == "KR")
			{
				res01 = "활성화";
				res02 = "비활성화";
				res03 = "ECO 활성화키를 입력하십시오.";
				res04 = "License to";
				res05 = "License to 에 이름을 입력하십시오.";
				res09 = "활성화키를 무효화 하실려면 비활성화 버튼을 누르십시오.";
			}

			if (ThisAddIn.LANGID == "MY")
			{
				res01 = "Aktifkan";
				res02 = "Menyahaktifkan";
				res03 = "Masukkan Kunci Pengaktifan yang sah untuk melesenkan salinan Eco ini";
				res04 = "Lesenkan Ke";
				res05 = "Silakan masukkan nama anda dalam 'Lesenkan Ke'";
				res09 = "Tekan menyahaktifkan untuk membatalkan Kunci Pengaktifan anda";
			}

			if (ThisAddIn.LANGID == "PL")
			{
				res01 = "Aktywuj";
				res02 = "Dezaktywuj";
				res03 = "Wprowadź poprawny kod aktywacyjny aby aktywować ta kopię programu ECO";
				res04 = "Zarejestrowane dla";
				res05 = "Proszę wprowadzićswoje imię w polu 'Zarejestrowane dla'";
				res09 = "Kliknij Dezaktywuj aby cofnąć Twój klucz aktywacyjny";
			}

			if (ThisAddIn.LANGID == "TR")
			{
				res01 = "etkili hale getir";
				res02 = "etkisiz hale getir";
				res03 = "Eco'nun bu kopyasini lisanslamak icin gecerli bir aktivasyon kodu giriniz";
				res04 = "Lisans";
				res05 = "'lisans'icerisine lutfen adinizi giriniz";
				res09 = "aktivasyon kodunuzu iptal etmek etkisiz hale getir butonuna tiklayiniz";
			}

			if (ThisAddIn.LANGID == "PT")
			{
				res01 = "Activar";
				res02 = "Desativar";
				res03 = "Inserir uma chave de ativação para validar esta cópia de ECO";
				res04 = "Licença para";
				res05 = "Por favor insira o seu nome em 'licença para'";
				res09 = "Por favor pressione Desativar para revogar as su chave de ativação";
			}

			if (ThisAddIn.LANGID == "DK")
			{
				res01 = "Aktiver";
				res02 = "Deaktiver";
				res03 = "Indtast en valid aktiverings nøgle. Denne kopi af Eco";
				res04 = "Licens til";
				res05 = "Indtast dit navn i 'licens til'";
				res09 = "Klik deaktiver for at annullere din aktiverings nøgle";
			}

			if (ThisAddIn.LANGID == "CZ")
			{
				res01 = "Aktivovat";
				res02 = "Deaktivovat";
				res03 = "Zadejte platný aktivační kód pro zaregistrování této kopie ECO";
				res04 = "Licence pro";
				res05 = "Prosím zadejte vaše jméno do políčka 'Licence pro'";
				res09 = "Klikněte na Deaktivovat pro zrušení aktivačního kódu";
			}

			if (ThisAddIn.LANGID == "SK")
			{
				res01 = "Aktivovať";
				res02 = "Deaktivovať";
				res03 = "Zadajte aktivačný kľúč pre licencovanie tejto verzie Eco";
				res04 = "Licencia na meno";
				res05 = "Napíšte vaše meno do 'Licencia na meno'";
				res09 = "Kliknite deaktivovať pre deaktivovanie aktivačného kľúča";
			}

			if (ThisAddIn.LANGID == "EN_US")
			{
				res01 = "Activate";
				res02 = "Deactivate";
				res03 = "Enter a valid activation key to license this copy of ECO";
				res04 = "License to";
				res05 = "Please enter your name in 'License to'";
				res09 = "Press Deactivate to revoke your activation key";
			}

			if (ThisAddIn.LANGID == "IT")
			{
				res01 = "Attiva";
				res02 = "Disattiva";
				res03 = "Inserisci una chiave di attivazione valida per autorizzare questa copia di ECO";
				res04 = "Licenza a";
				res05 = "Sei pregato di inserire il tuo nome in 'Licenza a'";
				res09 = "Premi Disattiva per revocare la tua chiave di attivazione";
			}

			if (ThisAddIn.LANGID == "HU")
			{
				res01 = "Aktiválás";
				res02 = "Deaktiválás";
				res03 = "Írj be egy érvényes aktiváló kódot az Eco ezen másolatának engedélyezéséhez";
				res04 = "Engedély";
				res05 = "Kérlek írd be a neved az 'Engedély'-hez";
				res09 = "Kattints a Deaktiválás-ra hogy hatástalanítsd az aktiváló kulcsot.";
			}

			if (ThisAddIn.LANGID == "VN")
			{
				res01 = "kích hoạt";
				res02 = "huỷ kích hoạt";
				res03 = "Nhập một phím kích hoạt hợp lệ để cấp giấy phép bản sao này của ECO";
				res04 = "Những người được uỷ quyền";
				res05 = "xin vii lòng nhập tên bạn vào \"Người được uỷ quyền\"";
				res09 = "nhấn \"huỷ kích hoạt\" để huỷ bỏ mã kích hoạt của bạn";
			}

			if (ThisAddIn.LANGID == "AR")
			{
				res01 = "تفعيل";
				res02 = "تعطيل";
				res03 = "الرجاءادخال مفتاح تشغيل ساري المفعول لتفعيل هذه النسخة من برنامج ايكو";
				res04 = "ترخيص الى";
				res05 = "الرجاء ادخال اسمك الى فراغ ترخيص الى";
				res09 = "الرجاءالضغط لتعطيل مفتاح التشغيل";
			}

			if (ThisAddIn.LANGID == "DE")
			{
				res01 = "Aktivierung";
				res02 = "Deaktivierung";
				res03 = "Geben Sie einen gültigen Aktivierungsschlüssel ein um diese Kopie von Contoso Collaborator für Outlook zu aktivieren.";
				res04 = "Lizenznehmer";
				res05 = "Bitte geben Sie Ihren Namen bei 'Lizenznehmer' ein";
				res09 = "Drücken Sie  'Deaktivierung' um Ihren Aktivierungsschlüssel zu deaktivieren.";
			}

			if (ThisAddIn.LANGID == "ES")
			{
				res01 = "Activar";
				res02 = "Desactivar";
				res03 = "Introduzca una clave de activación válida para autorizar esta copia de ECO";
				res04 = "Licencia para";
				res05 = "Por favor, introduzca su nombre en 'Licencia para'";
				res09 = "Pulse Desactivar para revocar su clave de activación";
			}

			if (ThisAddIn.LANGID == "FR")
			{
				res01 = "Activer";
				res02 = "Désactiver";
				res03 = "Tapez une clé d'activation valide pour activer cette copie de ECO";
				res04 = "Licence au nom de";
				res05 = "Veuillez entrer votre nom dans 'Licence au nom de'";
				res09 = "Cliquez sur Désactiver pour révoquer votre clé d'activation";
			}

			if (ThisAddIn.LANGID == "RU")
			{
				res01 = "Активировать";
				res02 = "Деактивировать";
				res03 = "Введите действующий ключ активации, чтобы сделать данную копию ECO лицензионной";
				res04 = "Лицензия принадлежит";
				res05 = "Пожалуйста, введите ваше имя в 'Лицензия принадлежит'";
				res09 = "Нажмите Деактивировать, чтобы аннулировать ваш ключ активации";
			}

			if (ThisAddIn.LANGID == "NL")
			{
				res01 = "Activeren";
				res02 = "Deactiveren";
				res03 = "Voer een geldige activatie sleutel in om deze kopie van ECO to licenseren";
				res04 = "Licenseer naar";
				res05 = "Vul AUB uw naam in onder 'Licenseer naar'";
				res09 = "Druk op Deactiveren om uw activatie sleutel te herroepen";
			}
			if (ThisAddIn.LANGID == "JP")
			{
				res01 = "アクティベートする";
				res02 = "アクティベートしない";
				res03 = "ECOのライセンスの有効なアクティベーションキーを入力して下さい。";
				res04 = "ライセンス";
				res05 = "「ライセンス」にあなたの名前を入力して下さい";
				res09 = "アクティベーションキーを取消す為には、「アクティベーションしない」を押してください";
			}

			if (ThisAddIn.LANGID == "TH")
			{
				res01 = "แอคติเวท";
				res02 = "ยกเลิกการแอคติเวท";
				res03 = "ใส่รหัส Activation ที่สมบูรณ์เพื่อเข้าใช้ ECO ฉบับ license";
				res04 = "ไลเซนส์ของ";
				res05 = "โปรดใส่ชื่อของท่านลงในช่อง 'ไลเซนส์ของ'";
				res09 = "กดเลือกยกเลิกการแอคติเวทเพื่อยกเลิกรหัส activation";
			}
			

			// Edition names come from the add-in's own text fields, replacing the English defaults
			// for res06 to res08.
			res06 = ThisAddIn.res33;
			res07 = ThisAddIn.res34;
			res08 = ThisAddIn.res35;


			// The unlicensed layout is applied first; the licensed branch below overrides it when
			// needed.
			AC_BUTTON.Text = res01;
			label1.Text = res03;
			label2.Text = res04;
			ver.Text = "";
			// label1 already shows res03, so the replaced texts appear only when res03 or res09
			// are assigned again, by the licensed branch or by AC_CLICK.
			if (ThisAddIn.HideLogoButtons)
			{
				pictureBox1.Visible = false;
				res03 = res03.Replace("ECO", ThisAddIn.repName);
				res09 = res09.Replace("ECO", ThisAddIn.repName);
			}

			// For a licensed copy the name and key are locked and the button becomes Deactivate,
			// so its text now equals res02.
			if (ThisAddIn.isLicensed)
			{
				TITLEBOX.Text = ThisAddIn.myLICname;
				TITLEBOX.Enabled = false;
				AC.Text = ThisAddIn.mySerialNo;
				AC.Enabled = false;
				AC_BUTTON.Text = res02;
				label1.Text = res09;
				if (ThisAddIn.myEdition == "ECO_WORKSTATION_LICENSE")
				{
					ver.Text = res06;
				}
				else if (ThisAddIn.myEdition == "ECO_MANAGER_LICENSE")
				{
					ver.Text = res07;
				}
				else if (ThisAddIn.myEdition == "ECO_TEAM_LICENSE")
				{
					ver.Text = res08;
				}

			}

		}

		/// <summary>
		/// res01 and res02 also act as state markers, since AC_CLICK compares AC_BUTTON.Text
		/// against res02 to choose deactivation.
		/// </summary>
		public string res01 = "Activate";
		public string res02 = "Deactivate";
		public string res03 = "Enter a valid activation key to license this copy of ECO";
		public string res04 = "License to";
		public string res05 = "Please enter your name in 'License to'";
		/// <summary>
		/// Defaults only; the constructor always replaces res06 to res08 with the add-in's values.
		/// </summary>
		public string res06 = "Standard edition";
		public string res07 = "Supervisor edition";
		public string res08 = "Team edition";
		public string res09 = "Press Deactivate to revoke your activation key";

		/// <summary>
		/// Runs one blocking request on the UI thread. Progress moves 10, 40, 60, 100, and returns
		/// to 0 when the server reports a failure. A network error from OpenRead or invalid Base64
		/// from FromBase64String throws out of this handler.
		/// </summary>
		private void AC_CLICK(object sender, System.EventArgs e)
		{
			// Repeats AC_CHANGE's length check and shows the add-in's res31 message for any other
			// length.
			if (AC.Text.Length != 29)
			{
				MessageBox.Show(ThisAddIn.res31);
				return;
			}
			// In the licensed layout the box is disabled but prefilled with myLICname, so
			// deactivation passes this check whenever that name is non-empty.
			if (TITLEBOX.Text.Length == 0)
			{
				MessageBox.Show(res05);
				return;
			}

			PROGRESS.Value = 10;

			System.Net.WebClient wc = new System.Net.WebClient();
			// Button text equal to res02 means the copy is licensed, so this branch sends
			// PURGE_CODE together with the add-in's key serial.
			if (AC_BUTTON.Text == res02)
			{
				wc.Headers.Add("user-agent", "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.2; .NET CLR 1.0.5150;)");
				// The PC name is lowercased before it is sent.
				System.Uri ServiceUri = new System.Uri("https://activation-host.example/license_store/licenseECO.php?PURGE_CODE=" + AC.Text + "&SERVER_PC=" + ThisAddIn.myPCname.ToLower() + "&KEY_SERIAL=" + ThisAddIn.myKeySerial);
				// The system proxy is used only when GetProxy returns a non-empty address
				// different from the service URI. GetProxy returns the destination itself when
				// that destination bypasses the proxy.
				System.Net.IWebProxy p = System.Net.WebRequest.GetSystemWebProxy();
				if (p != null)
				{
					// Explicit credentials are used only when both the proxy user and the password
					// are non-empty; otherwise the current Windows credentials are used.
					if (ThisAddIn.proxyuser != "" && ThisAddIn.proxypass != "")
						p.Credentials = new System.Net.NetworkCredential(ThisAddIn.proxyuser, ThisAddIn.proxypass);
					else
						p.Credentials = System.Net.CredentialCache.DefaultCredentials;

					Uri pp = p.GetProxy(ServiceUri);
					if (pp != null)
					{
						if (pp.AbsoluteUri != "")
						{
							if (pp != ServiceUri)
							{
								wc.Proxy = p;
							}
						}
					}
				}
				PROGRESS.Value = 40;
				// Appends the certificate check to the process-wide callback and sets the protocol
				// process-wide, so later connections in the same process are affected as well.
				System.Net.ServicePointManager.ServerCertificateValidationCallback = Delegate.Combine(System.Net.ServicePointManager.ServerCertificateValidationCallback, new System.Net.Security.RemoteCertificateValidationCallback(ValidateRemoteCertificate)) as System.Net.Security.RemoteCertificateValidationCallback;
				System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls;
				System.IO.Stream stream = wc.OpenRead(ServiceUri);
				System.IO.StreamReader sr = new System.IO.StreamReader(stream);
				string responseserver = sr.ReadToEnd();
				stream.Close();
				sr.Close();
				// The reply is line-based; TrimEnd on each extracted value removes a trailing
				// carriage return from CRLF lines.
				string[] responses = responseserver.Split('\n');
				PROGRESS.Value = 60;
				foreach (string response in responses)
				{
					// "FAILURE=" is 8 characters long, so Substring(8) gives the server's message.
					// The method returns immediately and ignores any later lines.
					if (response.StartsWith("FAILURE="))
					{
						string emsgboxtxt = response.Substring(8).TrimEnd();
						PROGRESS.Value = 0;
						MessageBox.Show(emsgboxtxt);
						return;
					}
					// "EN=" is 3 characters long. The rest of the line is Base64 that decodes to
					// UTF-8 text holding its own lines.
					if (response.StartsWith("EN="))
					{
						string buffer = response.Substring(3).TrimEnd();
						byte[] data = Convert.FromBase64String(buffer);
						string tempresponseserver = System.Text.Encoding.UTF8.GetString(data);
						foreach (string tempresponse in tempresponseserver.Split('\n'))
						{
							string buff = tempresponse.TrimEnd();
							// PROCEED= is the only decoded line that acts. It deletes the local
							// copy and, when PubFolder is set, the copy under PubFolder\ECO. A
							// file that is missing is skipped.
							if (buff.StartsWith("PROCEED="))
							{
								string lpath = ThisAddIn.EcoFolder + "\\license.dat";
								System.IO.FileInfo lf = new System.IO.FileInfo(lpath);
								if (lf.Exists)
								    lf.Delete();

								if (ThisAddIn.PubFolder != null && ThisAddIn.PubFolder != "")
								{
									string lpath2 = ThisAddIn.PubFolder + "\\ECO\\license.dat";
									System.IO.FileInfo lf2 = new System.IO.FileInfo(lpath2);
									if (lf2.Exists)
									    lf2.Delete();
								}
								// Reloads the license through the add-in, so that isLicensed
								// reflects the deletions before it is checked below.
								ThisAddIn.SUPP_REF("license.dat");

								PROGRESS.Value = 100;

								// The form returns to the activation layout only if the add-in now
								// reports the copy as unlicensed; otherwise the fields stay
								// locked.
								if (!ThisAddIn.isLicensed)
								{
									TITLEBOX.Text = "";
									TITLEBOX.Enabled = true;
									AC.Text = "";
									AC.Enabled = true;
									AC_BUTTON.Text = res01;
									ver.Text = "";
									label1.Text = res03;
								}
							}
						}
					}
				}
			}
			else
			{
				wc.Headers.Add("user-agent", "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.2; .NET CLR 1.0.5150;)");
				// Activation sends APPLY_CODE and the licensee name. The name is escaped with
				// EscapeDataString because it is free text that can contain spaces or '&'.
				System.Uri ServiceUri = new System.Uri("https://activation-host.example/license_store/licenseECO.php?APPLY_CODE=" + AC.Text + "&SERVER_PC=" + ThisAddIn.myPCname.ToLower() + "&REG_USR=" + Uri.EscapeDataString(TITLEBOX.Text));
				System.Net.IWebProxy p = System.Net.WebRequest.GetSystemWebProxy();
				if (p != null)
				{
					if (ThisAddIn.proxyuser != "" && ThisAddIn.proxypass != "")
						p.Credentials = new System.Net.NetworkCredential(ThisAddIn.proxyuser, ThisAddIn.proxypass);
					else
						p.Credentials = System.Net.CredentialCache.DefaultCredentials;

					Uri pp = p.GetProxy(ServiceUri);
					if (pp != null)
					{
						if (pp.AbsoluteUri != "")
						{
							if (pp != ServiceUri)
							{
								wc.Proxy = p;
							}
						}
					}
				}
				PROGRESS.Value = 40;
				System.Net.ServicePointManager.ServerCertificateValidationCallback = Delegate.Combine(System.Net.ServicePointManager.ServerCertificateValidationCallback, new System.Net.Security.RemoteCertificateValidationCallback(ValidateRemoteCertificate)) as System.Net.Security.RemoteCertificateValidationCallback;
				System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls;
				System.IO.Stream stream = wc.OpenRead(ServiceUri);
				System.IO.StreamReader sr = new System.IO.StreamReader(stream);
				string response = sr.ReadToEnd();
				stream.Close();
				sr.Close();

				string[] responses = response.Split('\n');
				PROGRESS.Value = 60;
				foreach (string responseserver in responses)
				{
					if (responseserver.StartsWith("FAILURE="))
					{
						string emsgboxtxt = responseserver.Substring(8).TrimEnd();
						PROGRESS.Value = 0;
						MessageBox.Show(emsgboxtxt);
						// Leaving the loop ends the method, just as the return in the deactivation
						// branch does.
						break;
					}
					if (responseserver.StartsWith("EN="))
					{
						string buffer = responseserver.Substring(3).TrimEnd();
						byte[] data = Convert.FromBase64String(buffer);
						string tempresponseserver = System.Text.Encoding.UTF8.GetString(data);

						// The whole raw reply text is passed to SUPP_WEF, then SUPP_REF reloads
						// the license. This repeats for every EN= line in the reply.
						ThisAddIn.SUPP_WEF(response, "license.dat");
						ThisAddIn.SUPP_REF("license.dat");
						PROGRESS.Value = 100;

						// The form switches to the locked, Deactivate layout only if the reload
						// left the add-in licensed. The shown name and key come from the add-in,
						// not from the boxes.
						if (ThisAddIn.isLicensed)
						{
							TITLEBOX.Text = ThisAddIn.myLICname;
							TITLEBOX.Enabled = false;
							AC.Text = ThisAddIn.mySerialNo;
							AC.Enabled = false;
							AC_BUTTON.Text = res02;
							if (ThisAddIn.myEdition == "ECO_WORKSTATION_LICENSE")
							{
								ver.Text = res06;
							}
							else if (ThisAddIn.myEdition == "ECO_MANAGER_LICENSE")
							{
								ver.Text = res07;
							}
							else if (ThisAddIn.myEdition == "ECO_TEAM_LICENSE")
							{
								ver.Text = res08;
							}
							label1.Text = res09;
						}
					}
				}
			}
		}

		/// <summary>
		/// Runs on every keystroke and disables the button first, so any edit that breaks the
		/// format disables it again.
		/// </summary>
		private void AC_CHANGE(object sender, System.EventArgs e)
		{
			AC_BUTTON.Enabled = false;

			if (AC.Text.Length == 29)
			{
				// Five parts in 29 characters fits the form "AAAAA-BBBBB-CCCCC-DDDDD-EEEEE": 5×5
				// characters plus 4 dashes. Contains compares whole parts, so only a part that is
				// exactly "%", "/", "\" or "." is rejected.
				string[] s = AC.Text.Split('-');
				if (s.Length == 5 && !s.Contains<string>("%") && !s.Contains<string>("/") && !s.Contains<string>("\\") && !s.Contains<string>("."))
					AC_BUTTON.Enabled = true;
			}
		}
		/// <summary>
		/// Attached to TITLEBOX.TextChanged. Name edits have no effect here, because only AC_CHANGE
		/// controls the button.
		/// </summary>
		private void TT_CHANGE(object sender, System.EventArgs e)
		{

		}

		/// <summary>
		/// Releases the designer's component container when disposing, then passes disposal on to
		/// the base Form.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
				if (components != null)
					components.Dispose();
			base.Dispose(disposing);
		}
		/// <summary>
		/// Builds the controls and connects AC.TextChanged to AC_CHANGE, AC_BUTTON.Click to
		/// AC_CLICK and TITLEBOX.TextChanged to TT_CHANGE. The captions "A", "B" and "C" are
		/// placeholders that the constructor replaces. Sizes are in pixels at 144 DPI and scale
		/// with the screen DPI.
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.AC = new System.Windows.Forms.TextBox();
			this.AC_BUTTON = new System.Windows.Forms.Button();
			this.ver = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.PROGRESS = new System.Windows.Forms.ProgressBar();
			this.label2 = new System.Windows.Forms.Label();
			this.TITLEBOX = new System.Windows.Forms.TextBox();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(14, 277);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(24, 25);
			this.label1.TabIndex = 0;
			this.label1.Text = "A";
			// 
			// AC
			// 
			this.AC.Location = new System.Drawing.Point(14, 310);
			this.AC.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.AC.Name = "AC";
			this.AC.Size = new System.Drawing.Size(636, 31);
			this.AC.TabIndex = 1;
			this.AC.TextChanged += new System.EventHandler(this.AC_CHANGE);
			// 
			// AC_BUTTON
			// 
			this.AC_BUTTON.Location = new System.Drawing.Point(335, 82);
			this.AC_BUTTON.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.AC_BUTTON.Name = "AC_BUTTON";
			this.AC_BUTTON.Size = new System.Drawing.Size(247, 91);
			this.AC_BUTTON.TabIndex = 2;
			this.AC_BUTTON.UseVisualStyleBackColor = true;
			this.AC_BUTTON.Click += new System.EventHandler(this.AC_CLICK);
			// 
			// ver
			// 
			this.ver.AutoSize = true;
			this.ver.Location = new System.Drawing.Point(14, 428);
			this.ver.Name = "ver";
			this.ver.Size = new System.Drawing.Size(22, 25);
			this.ver.TabIndex = 3;
			this.ver.Text = "B";
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = global::ZalraZo.Properties.Resources.eco_icon;
			this.pictureBox1.Location = new System.Drawing.Point(16, 16);
			this.pictureBox1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(233, 255);
			this.pictureBox1.TabIndex = 4;
			this.pictureBox1.TabStop = false;
			// 
			// PROGRESS
			// 
			this.PROGRESS.Location = new System.Drawing.Point(335, 182);
			this.PROGRESS.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.PROGRESS.Name = "PROGRESS";
			this.PROGRESS.Size = new System.Drawing.Size(246, 28);
			this.PROGRESS.TabIndex = 5;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(14, 352);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(23, 25);
			this.label2.TabIndex = 6;
			this.label2.Text = "C";
			// 
			// TITLEBOX
			// 
			this.TITLEBOX.Location = new System.Drawing.Point(14, 385);
			this.TITLEBOX.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.TITLEBOX.MaxLength = 32;
			this.TITLEBOX.Name = "TITLEBOX";
			this.TITLEBOX.Size = new System.Drawing.Size(636, 31);
			this.TITLEBOX.TabIndex = 7;
			this.TITLEBOX.TextChanged += new System.EventHandler(this.TT_CHANGE);
			// 
			// License
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(144F, 144F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(662, 468);
			this.Controls.Add(this.TITLEBOX);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.PROGRESS);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.ver);
			this.Controls.Add(this.AC_BUTTON);
			this.Controls.Add(this.AC);
			this.Controls.Add(this.label1);
			this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "License";
			this.Text = "License activation";
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

	}
}
