/*
 * Sets up the Account form when it loads. It first disables every profile-editing control and
 * hides PushMail. It then fills window, group, label and button captions, plus a set of res text
 * fields, for the interface language named by ThisAddIn.LANGID. Finally, if ThisAddIn.bAnyEnabled
 * is false and ThisAddIn.defaultGmail is not empty, it selects the profile at
 * ThisAddIn.gmailprofileno, loads it through Account_LoadID and starts tTimer with TutorialTimer.
 * The language branches are independent, and any res field a branch does not assign keeps the
 * value it had before. Only res16 is read inside this handler; the other res fields are filled for
 * use elsewhere.
 */
using System;
using System.Windows.Forms;


namespace ZalraZo
{
    public partial class Account : Form
    {
        /// <summary>
        /// Takes the standard EventHandler pair of sender and EventArgs and reads neither argument.
        /// The work runs in four stages whose order matters. Controls are locked first. PushMail is
        /// hidden next. One language branch then assigns captions and res fields. PushMail.Text
        /// reads res16 only after that branch has run, and the optional profile preselection comes
        /// last, so it acts on a form that is already localized. Moving the PushMail caption line
        /// above the language chain would make it pick up res16 as it stood before this handler.
        /// </summary>
        void Account_Load(object sender, System.EventArgs e)
        {
            // Starts the lock-down sequence. Each control listed through SetCategory and
            // CategoryName gets Enabled = false, and nothing later in this method sets any of them
            // back to true. The form therefore comes up with these controls greyed. QuitButton and
            // profileList are not in the list, so their enabled state is whatever it was before
            // the handler ran. Save is disabled first so it cannot be pressed while the edit
            // fields below are still locked.
            SaveButton.Enabled = false;
            // The TEST button is locked together with SaveButton. Every language branch later
            // changes its Text, and setting Text on a disabled button still takes effect. The new
            // caption appears greyed until something enables the button again.
            TEST.Enabled = false;
            // serverURL, eAccount and ePassword are the three text inputs that serverLabel,
            // accountLabel and Password caption further down. Disabling them blocks typing but
            // does not clear their contents, so any text already in them stays visible and
            // unchanged.
            serverURL.Enabled = false;
            eAccount.Enabled = false;
            ePassword.Enabled = false;
            // eEnabled is a checkable control whose caption each branch sets. Enabled = false only
            // stops the user from toggling it. Its Checked value is left untouched here, unlike
            // PushMail below, which is explicitly unchecked.
            eEnabled.Enabled = false;
            // cardFolder, calFolder and taskFolder are the entries labelled by cardFolderLabel,
            // calFolderLabel and taskFolderLabel. They are disabled one by one rather than through
            // a container, so a new folder entry added to the form would need its own line here to
            // start locked.
            cardFolder.Enabled = false;
            // NoAlarm, NoBDAY and ReadOnlyAcct are the option controls inside grpOption whose
            // captions the branches set. They are disabled individually, so grpOption itself stays
            // enabled.
            NoAlarm.Enabled = false;
            calFolder.Enabled = false;
            taskFolder.Enabled = false;
            NoBDAY.Enabled = false;
            // DelButton is disabled along with the other actions. Each branch still assigns its
            // caption, so the localized text is already in place whenever the button is enabled
            // again.
            DelButton.Enabled = false;
            ReadOnlyAcct.Enabled = false;
            // CalURL, AdrURL and TaskURL pair with calUrlLabel, adrUrlLabel and taskUrlLabel. They
            // are locked in the same pass as the server and credential entries, so none of the
            // text inputs on the form starts editable.
            CalURL.Enabled = false;
            AdrURL.Enabled = false;
            TaskURL.Enabled = false;
            // The three folder buttons are locked together with the URL fields. This handler only
            // disables them.
            cardFolderButton.Enabled = false;
            calFolderButton.Enabled = false;
            taskFolderButton.Enabled = false;
            // SetCategory and CategoryName close the lock-down. Only SetCategory receives a
            // localized caption below; CategoryName has no Text assignment in any branch, so its
            // content is left exactly as it was.
            SetCategory.Enabled = false;
            CategoryName.Enabled = false;
                
                // Unchecks PushMail before hiding it. A hidden control cannot be toggled by the
                // user, so clearing Checked first guarantees that any code reading
                // PushMail.Checked sees false rather than a leftover checked state.
                PushMail.Checked = false;
                // Hide() sets Visible to false. PushMail still receives a caption from res16 after
                // the language chain, so its text is ready if it is shown again, but nothing in
                // this handler shows it.
                PushMail.Hide();

            // The language chain compares ThisAddIn.LANGID with string ==, which is an exact,
            // case-sensitive ordinal match. A value such as "en_us" therefore matches nothing. At
            // most one of the 25 branches runs, and there is no final else. With an unknown code,
            // every caption keeps the text it had before this handler, and res12d, res13d and all
            // res fields stay as they were. PushMail.Text = res16 then copies whatever res16
            // already held.
            if (ThisAddIn.LANGID == "ZH_TW")
            {
                // this.Text is the form's title bar. Every branch assigns it first, and every
                // branch also sets the same caption list: grpAcct, serverLabel, accountLabel,
                // Password, eEnabled, TEST, SaveButton, QuitButton, grpOption, NoAlarm, the three
                // folder labels, ReadOnlyAcct, the three URL labels, NoBDAY, DelButton and
                // SetCategory.
                this.Text = "帳戶";
                this.grpAcct.Text = "帳戶設定";
                this.serverLabel.Text = "主機名稱或IP位址 (CardDAV/CalDAV) 或 webcal:// 網址";
                this.accountLabel.Text = "帳戶名稱 (完整電子郵件地址)";
                // res12d and res13d copy the localized captions of accountLabel and Password. Each copy
                // must come after its caption is assigned, or it captures the designer text
                // instead. Every branch keeps this order, though some place the copy at the end of
                // the block.
                res12d = this.accountLabel.Text;
                this.Password.Text = "密碼";
                res13d = this.Password.Text;
                this.eEnabled.Text = "啟用";
                this.TEST.Text = "測試連線";
                this.SaveButton.Text = "儲存";
                this.QuitButton.Text = "退出";

                // grpOption is the group title for the sync options. Changing a GroupBox's Text
                // does not affect the enabled state of the controls inside it.
                this.grpOption.Text = "同步選項";
                this.cardFolderLabel.Text = "預設本地 CardDAV 存放資料夾名稱";
                this.calFolderLabel.Text = "預設本地 CalDAV 行事曆存放資料夾名稱";
                this.taskFolderLabel.Text = "預設本地 CalDAV 工作存放資料夾名稱";
                this.NoAlarm.Text = "關閉所有提醒";
                this.ReadOnlyAcct.Text = "唯讀 (雲端至Outlook單向同步)";
                // From here on, the branch fills res fields instead of controls. They are plain
                // string fields of the form, so assigning them has no visible effect at this
                // point. Apart from res16, nothing in this handler reads them.
                res01 = "設定檔";
                // The \" sequences are C# escaped quotes, so the stored string contains literal
                // quotation marks around the two option names. The string has no format
                // placeholders, so it can be displayed directly without string.Format.
                res02 = "啟用 \"關閉所有提醒\" 及 \"不使用生日欄位\" 時最好使用 \"唯讀\" 模式, 因為若在 Outlook 內修改某一原本具有提醒設定的行事曆, 上傳到 CalDAV 後將導致原始的提醒設定被移除";
                this.adrUrlLabel.Text = "Adressbook URL (按測試連線可自動偵測)";
                this.calUrlLabel.Text = "Calendar URL (按測試連線可自動偵測)";
                this.taskUrlLabel.Text = "Task URL (按測試連線可自動偵測)";
                // res03, res04 and res05 are the three folder-type rejection messages, one each
                // for the contact, calendar and task folders. Each branch assigns all three, so
                // they are localized together, and a branch cannot leave one of the three unset
                // while setting the others.
                res03 = "抱歉, 此資料夾無法被使用, CardDAV 需要預設的項目類型為 [連絡人]";
                res04 = "抱歉, 此資料夾無法被使用, CalDAV/Appointment 需要預設的項目類型為 [行事曆]";
                res05 = "抱歉, 此資料夾無法被使用, CardDAV/Task 需要預設的項目類型為 [工作]";
                // res06 contains a {0} slot, which makes it a composite format string that needs
                // one argument through string.Format. Braces have meaning in that syntax: literal
                // braces would have to be doubled. Every branch keeps exactly one {0}, so the same
                // single-argument call works for all languages.
                res06 = "錯誤, {0} 已被別的設定檔使用, 請使用其它的名稱";
                this.NoBDAY.Text = "不使用生日欄位";
                // res07 is the auto-discovery failure message. In this branch it sits between
                // NoBDAY and DelButton, while other branches assign it in a different place. The
                // position does not matter, because none of these assignments reads another.
                res07 = "自動探索失敗";
                this.DelButton.Text = "清空";
                // res08 and res09 are the two messages for the Gmail sign-in flow, covering a
                // missing authorization code and a missing full address. res10 is not assigned in
                // any branch, so its value never changes in this handler.
                res08 = "無法由 Gmail 授權用的迷你瀏覽器中獲取授權碼";
                res09 = "必須在帳戶中輸入完整的 Gmail 郵件地址才能繼續";
                // res11 is the message for a webcal address whose content has no VEVENT entries.
                // Every branch sets it, so it is always localized when a branch matches.
                res11 = "無法於 webcal URL 內找到任何 VEVENT";


                this.SetCategory.Text = "設定分類";
                // res12 and res13 are written through this., exactly like the unqualified res
                // fields; the prefix changes nothing. Unlike res12d and res13d, these two are
                // literal strings and are not copied from a control's caption.
                this.res12 = "小米 ID";
                this.res13 = "Yahoo App 密碼";
                res14 = "Outlook.com live connect API 僅能提供有限的同步能力, 因此 ECO 僅能提供有限制的同步, 請至官方網站查詢支援狀況";
                // res15 uses \n\n between its numbered steps, so a message box or label that shows
                // it prints blank lines between the steps. Branches differ here: ID uses no line
                // breaks, KR keeps a single sentence, and AR, DK, VN, TR and IT do not assign
                // res15 at all.
                res15 = "自動偵測URL成功。按下「儲存」之後, 再按下「退出」就會開始同步。完畢後若要把同步之前就已存在於Outlook的項目上傳到雲端, 請進行以下的步驟。\n\n1.開啟CardDAV 聯絡人功能或CalDAV 行事曆及工作功能的「瀏覽本地端」。\n\n2.選擇畫面左上第一個Profile（預設的連絡人或行事曆）。\n\n3. 選擇想要上傳到雲端的項目。（可利用快速鍵「Ctrl+A」進行全部選取。或「Ctrl+G」選取灰色的尚未與雲端同步連結的項目。）\n\n4.按下「O2C」按鈕, 選擇目標的profile後進行資料上傳。";
                // res16 and res17 are assigned in every one of the 25 branches. That makes
                // PushMail.Text = res16 after the chain always receive branch text whenever any
                // branch matched.
                res16 = "Gmail 郵件推送通知";
                res17 = "Google 行事曆推送通知";
                // res18, res19 and res20 are three short instruction strings set as a group. Only
                // ZH_TW, IN, ID, ZH_CN, JP, EN_US, NL, MY, FR and KR assign them. In the remaining
                // branches all three keep their earlier values.
                res18 = "填入您的 Gmail 帳號";
                res19 = "按下 測試連線 按鈕";
                res20 = "按下 儲存 按鈕";
                // res21 and res22 are set as a pair, and only in ZH_TW, ZH_CN, PT, CZ, JP, DE and
                // EN_US. Together with res18 to res20, ZH_TW, ZH_CN and EN_US are the three
                // branches that assign every res field this handler touches.
                res21 = "當您的 Apple ID 受雙步驟驗證或雙重認證保護時，若使用不支援輸入驗證碼的任何 app 或服務，必須使用 app 專用密碼來登入您的帳號";
                res22 = "https://support.apple.com/zh-tw/HT204397";
            }

            else if (ThisAddIn.LANGID == "IN")
            {
                // IN branch: sets the common caption list and res01 to res09, res11 to res20,
                // res12d and res13d. It does not assign res21 or res22, so under this language
                // those two keep whatever they held before.
                this.Text = "खाते";
                this.grpAcct.Text = "खाते की सेटिंग्स";
                this.serverLabel.Text = "मेजबाननाम (कार्डडीएवी/सीएएलडीएवी) या webcal://URL";
                this.accountLabel.Text = "पूर्ण ई-मेल पता या उपयोगकर्ता नाम";
                this.Password.Text = "पासवर्ड";
                this.eEnabled.Text = "सक्षम पूरा किया";
                this.TEST.Text = "परीक्षण";
                this.SaveButton.Text = "लागू";
                this.QuitButton.Text = "छोड़ना";

                this.grpOption.Text = "सिंक विकल्प";
                this.NoAlarm.Text = "अलर्ट अक्षम करें";
                this.cardFolderLabel.Text = "डिफ़ॉल्ट कार्डडीएवी संपर्क फ़ोल्डर नाम";
                this.calFolderLabel.Text = "डिफ़ॉल्ट सीएएलडीएवी कैलेंडर  फ़ोल्डर नाम";
                this.taskFolderLabel.Text = "डिफ़ॉल्ट सीएएलडीएवी कार्य फ़ोल्डर नाम";
                this.ReadOnlyAcct.Text = "केवल पढ़ने के लिए";
                res01 = "प्रोफाइल";
                // This res02 string contains the danda character and other punctuation as ordinary
                // text. It is stored exactly as written; nothing in this handler splits or formats
                // it.
                res02 = "यदि आप प्रोफ़ाइल के मालिक नहीं हैं,यह सिफारिश है की दोनों 'केवल पढ़ने के लिए'और'अलर्ट अक्षम करें' पर जांच के निशान (या'जन्मदिन अक्षम') विकल्प कर सकते हैं,इसके पीछे  यह  कारण हैं कि अनावश्यक अलर्ट सुनवाई से बचने के लिए जब आप प्रोफाइल देखने समय जो आप के लिए संबंधित नही,अगर आप उन्हें अचयनित रखते तो आप किसी और का नियुक्ति या कार्य संपादित कर सकते हैं|अंतिम परिणाम होगा कि सीएएलडीएवी सर्वर पर अलार्म सेटिंग बंद हो जाएगा और मालिक को जब चाहिए उस समय घटना अलर्ट सुनने के लिए नहीं मिलेगा।कृपया इस व्यवहार को समझिए।";
                this.adrUrlLabel.Text = "पता पुस्तिका यूआरएल (कृपया स्वत: के लिए परीक्षण  पर क्लिक करे)";
                this.calUrlLabel.Text = "कैलेंडर यूआरएल";
                this.taskUrlLabel.Text = "कार्य यूआरएल";
                res03 = "क्षमा करें,यह फ़ोल्डर इस्तेमाल नहीं किया जा सकता,आवश्यक फ़ोल्डर प्रकार संपर्कआइटम (contactitem)है";
                res04 = "क्षमा करें,यह फ़ोल्डर इस्तेमाल नहीं किया जा सकता,आवश्यक फ़ोल्डर प्रकार नियुक्तिआइटम (AppointmentItem)है";
                res05 = "क्षमा करें,यह फ़ोल्डर इस्तेमाल नहीं किया जा सकता,आवश्यक फ़ोल्डर प्रकार कार्य आइटम (TaskItem)है";
                res06 = "त्रुटि है,{0} किसी और प्रोफ़ाइल में प्रयोग किया जाता है,कृपया दूसरा चुने";
                this.NoBDAY.Text = "जन्मदिन अक्षम";
                res07 = "स्वत: खोज असफल हो गया";
                res08 = "जीमेल प्रमाणीकरण मिनी ब्राउज़र प्राधिकरण कोड पता लगाने में असमर्थ है";
                res09 = "आप को अपना पूरा जीमेल ई-मेल पता खाते संपादित बॉक्स में दर्ज करना है";
                res11 = "वेबसीएएल यूआरएल में VEVENT पाने में असमर्थ";
                this.DelButton.Text = "रीसेट";

                this.SetCategory.Text = "सेट श्रेणी";
                this.res12 = "XiaoMi ID";
                this.res13 = "याहू एप्लिकेशन पासवर्ड";
                // In this branch the copies are taken after accountLabel and Password are set a few
                // lines above. That gives the same result as the branches that copy immediately.
                this.res12d = this.accountLabel.Text;
                this.res13d = this.Password.Text;
                // res14 holds a \n, so the message shows as two lines. Branches vary in whether
                // res14 includes that break: KR keeps everything on one line, and TH stores only
                // the first part.
                res14 = "वह जीवित कनेक्ट एपीआई तुल्यकालन पर विभिन्न सीमाएँ हैं,अधिक जानकारी के लिए,कृपया निम्न लिंक पढ़ें।:\nhttp://www.mailsuite.example/support.php?path=Outlook.com%20%28Hotmail%29";
                res15 = "यूआरएल स्वत: पता लगाने सफल। लागू और छोड़ बटन दबा करने के बाद,ईसीओ सिंक शुरू कर देंगे।मौजूदा स्थानीय आउटलुक आइटम सिंक करने के लिए निम्नलिखित पालन करें:\n\n1. संपर्क के लिए कार्डडीएवी कार्रवाई स्थानीय ब्राउज़ पर क्लिक करें औरकैलेंडर और कार्यों के लिए सीएएलडीएवी कार्रवाई क्लिक करें\n\n2. ऊपर दिया पहले प्रोफ़ाइल का चयन करें(डिफ़ॉल्ट संपर्क या कैलेंडर)\n\n3. Cloud अपलोड करने के लिए मध्य स्तंभ पर आइटम का चयन कर दो,हॉट कुंजी उपलब्ध हैं: Ctrl+A सभी का चयन करने के लिए Ctrl+G ग्रे रंग का आइटम जो समन्वयित नहीं किया गया है चयन करने के लिए\n\n4. ओ2सी आउटलुक पर क्लिक करें Cloud बटन की नकल करने के लिए और लक्ष्य प्रोफ़ाइल की चयन कर दो अपलोड  शुरू करने के लिए";
                res16 = "जीमेल धक्का अधिसूचना";
                res17 = "Google Calendar push notification";
                res18 = "अपने जीमेल खाते में भरें।";
                res19 = "परीक्षण के लिए परीक्षण बटन दबाओ";
                res20 = "बचाने के लिए लागू बटन दबाओ";
            }

            else if (ThisAddIn.LANGID == "FI")
            {
                // FI branch: sets the common captions, res01 to res09, res11 to res17, res12d and
                // res13d, and copies the two labels after the last caption lines. It does not
                // assign res18 to res22.
                this.Text = "Tili";
                this.grpAcct.Text = "Tilin asetukset";
                this.serverLabel.Text = "Palvelimen nimi (CardDAV/CalDAV) tai webcal:// URL";
                this.accountLabel.Text = "Koko sähköpostitunnus tai käyttäjänimi";
                this.Password.Text = "Salasana";
                this.eEnabled.Text = "Käytössä";
                this.TEST.Text = "TESTI";
                this.SaveButton.Text = "Ota käyttöön";
                this.QuitButton.Text = "Sulje";

                this.grpOption.Text = "Synkronisointiasetukset";
                this.NoAlarm.Text = "Poista hälytykset käytöstä";
                this.cardFolderLabel.Text = "Oletus CardDAV kontaktikansio";
                this.calFolderLabel.Text = "Oletus CalDAV kalenterikansio";
                this.taskFolderLabel.Text = "Oletus CalDAV tehtäväkansio";
                this.ReadOnlyAcct.Text = "Vain luku (Synkronisoi vain pilvestä Outlookiin päin)";
                res01 = "Profiilit";
                res02 = "Jos et ole profiilin omistaja, suositellaan asetusten 'Vain luku' ja 'Poista hälytykset käytöstä' (tai 'Poista syntymäpäivät') ruksaamista. Tällöin vältyt tarpeettomilta hälytyksiltä käyttäessäsi toisen käyttäjän profiilia. Jos jätät ne ruksimatta, voit editoida toisen käyttäjän tapaamisia tai tehtäviä. Lopputuloksena alkuperäiset tapahtumat caldav palvelimella menettävät hälytysasetuksensa, jolloin käyttäjätilin omistaja ei kuule hälytyksiä silloin kuin pitäisi. Ota nämä seikat huomioon muuttaessasi asetuksia.";
                this.adrUrlLabel.Text = "Osoitekirja URL (klikkaa TESTI tunnistaaksesi automaattisesti)";
                this.calUrlLabel.Text = "Kalenteri URL";
                this.taskUrlLabel.Text = "Tehtävä URL";
                res03 = "Pahoittelut, tätä kansiota ei voi käyttää, vaadittu kansiotyyppi on ContactItem";
                res04 = "Pahoittelut, tätä kansiota ei voi käyttää, vaadittu kansiotyyppi on AppointmentItem";
                res05 = "Pahoittelut, tätä kansiota ei voi käyttää, vaadittu kansiotyyppi on TaskItem";
                res06 = "Virhe, {0} on toisen profiilin käytössä, ole hyvä ja valitse toinen.";
                this.NoBDAY.Text = "Poista syntymäpäivät käytöstä";
                res07 = "Automaattinen tunnistaminen epäonnistui.";
                res08 = "Gmail valtuutuskoodin tunnistaminen epäonnistui";
                res09 = "Sinun on lisättävä Gmail osoitteesi täydellisenä tilin editointikohdassa";
                res11 = "Antamastasi webcal-url:stä ei löytynyt tapahtumia";
                this.DelButton.Text = "Resetoi";

                this.SetCategory.Text = "Määritä kategoria";
                this.res12 = "XiaoMi ID";
                this.res13 = "Yahoo App salasana";
                // Copying accountLabel.Text stores a reference to the current string. Strings are
                // immutable, so a later change to accountLabel.Text does not change res12d. The
                // copy is therefore only correct because the caption was set earlier in this same
                // branch.
                this.res12d = this.accountLabel.Text;
                this.res13d = this.Password.Text;
                res14 = "Live Connect APIn synkronisoinilla on rajoitteet. Lue lisää seuraavasta linkistä:\nhttp://www.mailsuite.example/support.php?path=Outlook.com%20%28Hotmail%29";
                res15 = "URL automaattinen tunnistaminen onnistui. Klikattuasi on Ota käyttöön and Sulje, ECO aloittaa synkronisoinnin. Synkronisoidaksesi olemassaolevat paikalliset Outlook tiedostot pilveen, noudata seuraavia ohjeita:  \n\n1. Klikkaa Selaa paikalliskansiota CardDAV toimintojen yläpuolella kontakteja varten ja CalDAV toimintoja kalentereita ja tehtäviä varten. \n\n2. Valitse ensimmäinen profiili vasemmassa yläkulmassa (oletuskontaktit tai kalenterit) \n\n3. Valitse tiedostot keskisarakkeessa ladataksesi ne pilveen. Pikanäppäimet: Ctrl+A valitse kaikki tai Ctrl+G  harmaille tiedoille joita ei ole vielä synkronisoitu. \n\n4. Klikkaa  O2C Kopioi Outlookista pilveen nappia and valitse pilven kohdeprofiili aloittaaksesi lataamisen.";
                res16 = "Gmail push ilmoitus";
                res17 = "Google kalenteri push ilmoitus";
            }

            else if (ThisAddIn.LANGID == "ID")
            {
                // ID branch: sets the common captions, res01 to res09, res11 to res20, res12d and
                // res13d. It does not assign res21 or res22.
                this.Text = "Akun";
                this.grpAcct.Text = "Pengaturan akun";
                this.serverLabel.Text = "Nama host (CardDAV/CalDAV) atau webcal:// URL";
                this.accountLabel.Text = "Alamat e-mail penuh atau nama pengguna";
                this.Password.Text = "kata sandi";
                this.eEnabled.Text = "Dibolehkan";
                this.TEST.Text = "UJI";
                this.SaveButton.Text = "Mengapply";
                this.QuitButton.Text = "Keluar";

                this.grpOption.Text = "Pilihan sinkronisasi";
                this.NoAlarm.Text = "Nonaktifkan peringatan";
                this.cardFolderLabel.Text = "Default nama folder kontak CardDAV";
                this.calFolderLabel.Text = "Default nama folder kalendar CalDAV";
                this.taskFolderLabel.Text = "Default nama folder tugasan CalDAV";
                this.ReadOnlyAcct.Text = "Baca saja (Sinkronisasi satu arah dari Cloud ke Outlook)";
                res01 = "Profil";
                res02 = "Sekiranya anda bukan pemilik sebuah profil, kami mengusulkan untuk meletakkan tanda centang pada kedua-dua pilihan 'Baca Saja' dan 'Nonaktifkan Amaran' (atau 'Nonaktifkan Ulangtahun'). Alasannya adalah untuk menghindari suara peringatan yang tidak penting ketika melihat profil yang bukan kepunyaan anda. Sebaliknya, jika anda tetap ingin membiarkannya tanda bertanda, anda boleh mengedit janji atau tugasan kepunyaan orang lain. Hasilnya akan menyebabkan acara awal pada server CalDAV kehilangan pengaturan alarm dan pemilik tidak akan bisa mendengar peringatan acara ketika mereka seharusnya mendengar. Tolong mengerti tindakan ini.";
                this.adrUrlLabel.Text = "Alamat buku URL (klik TES untuk mengesan dengan otomatis)";
                this.calUrlLabel.Text = "URL kalendar";
                this.taskUrlLabel.Text = "URL tugasan";
                res03 = "Maaf, folder ini tidak bisa digunakan,jenis folder yang diperlukan ialah ItemKontak";
                res04 = "Maaf, folder ini tidak bisa digunakan,jenis folder yang diperlukan ialah ItemPerjanjian";
                res05 = "Maaf, folder ini tidak bisa digunakan,jenis folder yang diperlukan ialah ItemTugasan";
                res06 = "Kesalahan, {0} telah digunakan pada profil lain, silahkan pilih yang lain.";
                this.NoBDAY.Text = "Nonaktifkan Ulang Tahun";
                res07 = "Penemuan otomatis gagal";
                res08 = "Tidak dapat mengesan kode otorisasi yang diberikan oleh pengesahan mini-browser Gmail";
                res09 = "Anda perlu memasukkan alamat e-mail penuh Gmail anda pada kotak edit Akun";
                res11 = "Tidak dapat mencari VEVENT apapun dalam webcal URL";
                this.DelButton.Text = "Set Ulang";

                this.SetCategory.Text = "Kategori set";
                this.res12 = "ID Xiaomi";
                this.res13 = "Kata sandi aplikasi Yahoo";
                this.res12d = this.accountLabel.Text;
                this.res13d = this.Password.Text;
                res14 = "Live Connect API mempunyai berbagai batasan ketika sinkronisasi. Untuk info lanjut, silahkan bacalink berikut ini :\nhttp://www.mailsuite.example/support.php?path=Outlook.com%20%28Hotmail%29";
                // Unlike most other res15 texts, this one contains no \n, so its numbered steps
                // stay on a single line wherever it is shown.
                res15 = "Pengesanan otomatis URL berhasil. Selepas mengklik pada MENGAPPLY dan KELUAR, ECO akan mulai sinkronisasi. Untuk mensinkron item Outlook lokal ke Cloud, silahkan teruskan langkah-langkah berikut: 1. Klik pada Layari lokal di atas tindakan CardDAV untuk kontak dan tindakan CalDAV untuk kalendar dan tugasan. 2. Pilih profil pertama pada bagian kiri atas (default kenalan atau kalendar). 3. Pilih item pada bagian tengah kolum untuk mengupload ke Cloud. Hot Key tersedia:Ctrl+A untuk pilih semua atau Ctrl+G untuk pilih item berwarna abu-abu yang belum disinkron. 4. Klik pada O2C Outlook ke Cloud tombol Salin dan pilih sebuah profil target Cloud untuk mulai mengupload. ";
                res16 = "notifikasi push Gmail";
                res17 = "notifikasi push Kalendar Gmail";
                res18 = "Isi akun Gmail anda";
                res19 = "Tekan tombol TES untuk mengetes";
                res20 = "Tekan tombol MENGAPPLY untuk menyimpan";
            }
            else if (ThisAddIn.LANGID == "AR")
            {
                // AR branch: sets the common captions, res01 to res09, res11 to res13, res12d,
                // res13d, res16 and res17. It assigns none of res14, res15 or res18 to res22. With
                // LANGID "AR", all of those keep the values they had before this handler ran.
                this.Text = "حساب";
                this.grpAcct.Text = "اعدادات الحساب";
                this.serverLabel.Text = "اسم المضيف كارداف وكالداف او ويب كول يو ار ال";
                this.accountLabel.Text = "عنوان البريد الالكتروني الكامل او اسم المستخدم";
                this.Password.Text = "كلمة السر";
                this.eEnabled.Text = "مفعل";
                this.TEST.Text = "اختبار او تست";
                this.SaveButton.Text = "طبق";
                this.QuitButton.Text = "انهاء";

                this.grpOption.Text = "خيارات المزامنة";
                this.NoAlarm.Text = "تعطيل التنبيهات";
                this.cardFolderLabel.Text = " اعدادات افتراضية لبروتوكول الكالداف الخاص بملف جهات الاتصال";
                this.calFolderLabel.Text = "اعدادات افتراضية لبروتوكول الكالداف الخاص بملف التقويم";
                this.taskFolderLabel.Text = "اعدادات افتراضية لبروتوكول الكالداف الخاص بملف المهمات";
                this.ReadOnlyAcct.Text = " اقرأ فقط مزامنة في اتجاه واحد فقط من السحابة الى الاوتلوك";
                res01 = "الوضع الخاص بي او البروفايل";
                res02 = " في حال انك لست المالك الوحيد للبروفايل ينصح عندها بوضع علامات للتدقيق لملفات اقرأ فقط وتعطيل التنبيهات او تعطيل اعياد الميلاد وذلك لمنع الازعاج من التنبيهات غير الضرورية عند استخدام بروفايل غير خاصة بك بدون علامات للتدقيق يمكنك تعديل مواعيد ومهام لشخص آخروبالتالي الاحداث في برتوكول خادم الكارلداف سوف تخسر القدرة على التنبيه والمالك الفعلي للبروفايل لا يمكنه بعد الان سماع اي منبه خاص به الرجاء الانتباه لذلك جيدا";
                this.adrUrlLabel.Text = "عنوان الكتروني يو ار ال لكتاب العناوين اضغط تست او اختبار للكشف الذاتي عنه";
                this.calUrlLabel.Text = "عنوان الكتروني يو ار ال للتقويم ";
                this.taskUrlLabel.Text = " عنوان الكتروني يو ار ال للمهام ";
                res03 = "نأسف هذا المجلد لا يمكن استخدامه و مطلوب نوع المجلد كوناكت ايتم";
                res04 = "نأسف هذا المجلد لا يمكن استخدامه مطلوب نوع المجلد  ابونتمنت ايتم";
                res05 = "نأسف هذا المجلد لا يمكن استخدامه مطلوب نوع المجلد تاسك ايتم";
                res06 = "خطأ {0} مستخدم في بروفايل اخرى الرجاء اختيار بروفايل اخرى";
                this.NoBDAY.Text = "تعطيل اعياد الميلاد";
                res07 = "فشل في الكشف الذاتي";
                res08 = "غير قادر على كشف الشيفرة المصرح بها من تأكيد حساب الجيميل من المتصفح الصغير ميني براوزر";
                res09 = "عليك ادخال عنوان البريد الالكتروني لحساب الجيميل الخاص بك في مساحة تعديل الحساب";
                res11 = "غير قادر على ايجاد فيفنت في عنوان الويبكول البريدي";
                this.DelButton.Text = "اعادة الضبط";

                this.SetCategory.Text = "ضبط الفئة";
                this.res12 = "هوية او اي دي شاومي ";
                this.res13 = "كلمة سر تطبيقات ياهو";
                this.res12d = this.accountLabel.Text;
                this.res13d = this.Password.Text;
                // res16 here is the same text as in EN_US. PushMail's caption therefore reads the
                // same under AR as under EN_US, while the other captions on the form are
                // localized.
                res16 = "Gmail push notification";
                res17 = "Google Calendar push notification";
            }
            else if (ThisAddIn.LANGID == "ZH_CN")
            {
                // ZH_CN branch: assigns the full set of captions and res fields, as ZH_TW and
                // EN_US do. It copies res12d and res13d immediately after their captions, so the
                // block reads in the same order as ZH_TW.
                this.Text = "账户";
                this.grpAcct.Text = "账户设定";
                this.serverLabel.Text = "主机名或IP地址 (CardDAV/CalDAV) 或 webcal:// 网址";
                this.accountLabel.Text = "帐户名称 (完整电子邮件地址)";
                // The copy is taken right after accountLabel is set. Moving it above that line
                // would store the caption as it stood before this handler instead of this branch's
                // text.
                res12d = this.accountLabel.Text;
                this.Password.Text = "密码";
                res13d = this.Password.Text;
                this.eEnabled.Text = "启用";
                this.TEST.Text = "测试联机";
                this.SaveButton.Text = "储存";
                this.QuitButton.Text = "退出";

                this.grpOption.Text = "同步选项";
                this.NoAlarm.Text = "关闭所有提醒";
                this.cardFolderLabel.Text = "预设本地 CardDAV 存放文件夹名称";
                this.calFolderLabel.Text = "预设本地 CalDAV 日历存放文件夹名称";
                this.taskFolderLabel.Text = "预设本地 CalDAV 工作存放文件夹名称";
                this.ReadOnlyAcct.Text = "只读 (云端至Outlook单向同步)";
                // res01 here holds the same text as in EN_US rather than a localized word; it is
                // assigned like any other res field.
                res01 = "Profiles";
                res02 = "启用 \"关闭所有提醒\" 及 \"不使用生日字段\" 时最好使用 \"只读\" 模式, 因为若在 Outlook 内修改某一原本具有提醒设定的行事历, 上传到 CalDAV 后将导致原始的提醒设定被移除";
                this.adrUrlLabel.Text = "Adressbook URL (按测试联机可自动侦测)";
                this.calUrlLabel.Text = "Calendar URL (按测试联机可自动侦测)";
                this.taskUrlLabel.Text = "Task URL (按测试联机可自动侦测)";
                res03 = "抱歉, 此文件夹无法被使用, CardDAV 需要默认的项目类型为 [联系人]";
                res04 = "抱歉, 此文件夹无法被使用, CalDAV/Appointment 需要默认的项目类型为 [日历]";
                res05 = "抱歉, 此文件夹无法被使用, CardDAV/Task 需要默认的项目类型为 [工作]";
                res06 = "错误, {0} 已被别的配置文件使用, 请使用其它的名称";
                this.NoBDAY.Text = "不使用生日字段";
                res07 = "自动探索失败";
                this.DelButton.Text = "复位";
                res08 = "无法由 Gmail 授权用的迷你浏览器中获取授权码";
                res09 = "必须在账户中输入完整的 Gmail 邮件地址才能继续";
                res11 = "无法于 webcal URL 内找到任何 VEVENT";


                this.SetCategory.Text = "设定分类";
                this.res12 = "小米 ID";
                this.res13 = "Yahoo App 密码";
                res14 = "Outlook.com live connect API 仅能提供有限的同步能力, 因此 ECO 仅能提供有限制的同步, 请至官方网站查询支持状况";
                res15 = "自动侦测URL成功。按下「储存」之后, 再按下「退出」就会开始同步。完毕后若要把同步之前就已存在于Outlook的项目上传到云端, 请进行以下的步骤。\n\n1.开启CardDAV 联络人功能或CalDAV 行事历及工作功能的「浏览本地端」。\n\n2.选择画面左上第一个Profile（预设的联系人或行事历）。\n\n3. 选择想要上传到云端的项目。（可利用快捷键「Ctrl+A」进行全部选取。或「Ctrl+G」选取灰色的尚未与云端同步链接的项目。）\n\n4.按下「O2C」按钮, 选择目标的profile后进行数据上传。";
                res16 = "谷歌邮件推送通知";
                res17 = "谷歌行事历推送通知";
                res18 = "填入您的 Gmail 帐号";
                res19 = "按下 测试联机 按钮";
                res20 = "按下 储存 按钮";
                res21 = "如果您的 Apple ID 受两步验证或双重认证保护，那么当您使用不支持输入验证码的应用或服务时，需要使用 app 专用密码来登录您的帐户";
                res22 = "https://support.apple.com/zh-cn/HT204397";
            }
            else if (ThisAddIn.LANGID == "PT")
            {
                // PT branch: sets the common captions, res01 to res09, res11 to res17, res12d,
                // res13d, res21 and res22. It does not assign res18 to res20.
                this.Text = "Conta";
                this.grpAcct.Text = "Definições de Conta";
                this.serverLabel.Text = "Nome de anfitrião (CardDAV/CalDAV) ou webcal:// URL";
                this.accountLabel.Text = "Endereço completo de e-mail ou Nome de Utilizador";
                this.Password.Text = "Password";
                this.eEnabled.Text = "Ativado";
                this.TEST.Text = "TESTE";
                this.SaveButton.Text = "Aplicar";
                this.QuitButton.Text = "Sair";

                this.grpOption.Text = "Opções de Sincronização";
                this.NoAlarm.Text = "Alertas de desativação";
                this.cardFolderLabel.Text = "Omissão de nome de ficheiro de contactos CardDAV";
                this.calFolderLabel.Text = "Omissão do nome de ficheiro de calendários CalDAV";
                this.taskFolderLabel.Text = "Omissão de nome de ficheiro de tarefas CalDAV";
                this.ReadOnlyAcct.Text = "Leia apenas (Sincronização única de cloud para Outlook)";
                res01 = "Perfis";
                res02 = "No caso de voçê não ser o dono de um perfil, recomenda-se que ponha marcas de ativação tanto da opção 'Ler Apenas' e 'Alertas de Desativação' (ou 'Desativar aniversários'). A razão por detrás disto é evitar que que ouça alertas desnecessários enquanto estiver a visualisar um perfil que não lhe pertence. Por outro lado, se insistir em os manter desmarcados, voçê poderá editar Marcações ou Tarefas de outra pessoa. O resultado final irá fazer os eventos originais no servidor CalDAV perder as definições de alarme, e o dono não poderá ouvir alertas para eventos planeados. Por Favor  Pltenha isto em consideração.";
                this.adrUrlLabel.Text = "Livro de Endereços URL (clique TESTE para deteção automática)";
                this.calUrlLabel.Text = "Calendário URL";
                this.taskUrlLabel.Text = "Tarefa URL";
                res03 = "Desculpe, esta pasta nºao pode ser usada, o tipo de pasta pedido é ContactItem";
                res04 = "Desculpe, esta pasta nºao pode ser usada, o tipo de pasta pedido é AppointmentItem";
                res05 = "Desculpe, esta pasta nºao pode ser usada, o tipo de pasta pedido é TaskItem";
                res06 = "Erro, {0} está a ser usado em outro perfil, por favor escolha outro.";
                this.NoBDAY.Text = "Desactivar Aniversários";
                res07 = "Descoberta Automática falhou.";
                res08 = "Nºao foi possivél detetar o código de autorização oferecido pelo mini-motor de busca de autenticação Gmail.";
                res09 = "Você deve inserir  o seu endereºo de Gmail completo na caixa de edição de Conta";
                res11 = "Não foi possivél descobrir qualquer VEVENT no webcal URL";
                this.DelButton.Text = "Reiniciar";


                this.SetCategory.Text = "Definir categoria";
                this.res12 = "ID XiaoMi";
                this.res13 = "Password do APP Yahoo";
                // The res12d and res13d copies come after the last caption lines, as in FI, ID and
                // AR. By then accountLabel and Password already hold the PT text.
                this.res12d = this.accountLabel.Text;
                this.res13d = this.Password.Text;
                res14 = "A API do Live Connect tem várias limitações durante a sincronização. Para mais informações, por favor leia o seguinte link.:\nhttp://www.mailsuite.example/support.php?path=Outlook.com%20%28Hotmail%29";
                // The step labels inside this res15 string are stored exactly as written. The code
                // passes the text through unchanged, so whatever numbering it carries is what the
                // user sees.
                res15 = "Detecção automática de URL bem sucedida. Depois de clicar em Aplicar e Sair, ECO começará a sincronização. Para sincronizar itens locais pré-existentes do Outlook para a Cloud, por favor siga os segundos passos: \n\n1. Clique em Pesquisar localmente acima das acções CardDAV para contactos e acções CalDAV para calendários e tarefas. \n\n2. Seleccione o primeiro perfil em cima à esquerda (contactos ou calendários pré-definidos) \n\n3. Seleccione os itens na coluna do meio para carregá-los para o Cloud.\n\n2. Clique no botão O2C Outlook para Cloud Cópia e seleccione um perfil à sua escolha da Cloud para começar o carregamento.";
                res16 = "notificação push Gmail";
                res17 = "notificação de envio do Google Agenda";
                res21 = "Quando o ID Apple estiver protegido com a confirmação em dois passos ou a autenticação de dois fatores, terá de utilizar uma palavra-passe específica de app para iniciar sessão na sua conta para utilizar apps ou serviços que não suportem a introdução de códigos de confirmação.";
                res22 = "https://support.apple.com/pt-pt/HT204397";
            }
            else if (ThisAddIn.LANGID == "CZ")
            {
                // CZ branch: sets the common captions, res01 to res09, res11 to res13, res12d,
                // res13d, res15 to res17, res21 and res22. It does not assign res14 or res18 to
                // res20.
                this.Text = "Účet";
                this.grpAcct.Text = "Nastavení účtu";
                this.serverLabel.Text = "Doména (CardDAV/CalDAV) nebo adresa webcal://";
                this.accountLabel.Text = "Emailová adresa nebo uživatelské jméno";
                this.Password.Text = "Heslo";
                this.eEnabled.Text = "Povoleno";
                this.TEST.Text = "TEST";
                this.SaveButton.Text = "Uložit";
                this.QuitButton.Text = "Storno";

                this.grpOption.Text = "Možnosti synchronizace";
                this.NoAlarm.Text = "Vypnout upozornění";
                this.cardFolderLabel.Text = "Výchozí složka kontaktů CardDAV";
                this.calFolderLabel.Text = "Výchozí složka kalendáře CalDAV";
                this.taskFolderLabel.Text = "Výchozí složka úkolů CalDAV";
                this.ReadOnlyAcct.Text = "Jen pro čtení (Jednosměrná synchronizace z cloudu do Outlooku)";
                res01 = "Profily";
                res02 = "Pokud nejste vlastníkem profilu je doporučeno zaškrtnou možnosti 'Jen pro čtení' a 'Vypnout upozornění' (nebo 'Vypnout upozornění narozenin'). Důvodem je, že se nebudou zobrazovat zbytečná upozornění při prohlížení profilu, který nevlastníte. Pokud tyto volby necháte nezaškrtnuté, budete mít možnost upravovat schůzky a úkoly někoho jiného. Původní údálosti na caldav serveru ztratí nastavení upozornění a vlastník těchto událostí nedostane upozornění, které by jinak dostal.";
                this.adrUrlLabel.Text = "URL kontaktů (klikněte na TEST pro automatické zjištění)";
                this.calUrlLabel.Text = "URL kalendáře";
                this.taskUrlLabel.Text = "URL úkolů";
                res03 = "Je nám líto, ale tato složka nemůže být použita. Požadovaný typ složky je ContactItem";
                res04 = "Je nám líto, ale tato složka nemůže být použita. Požadovaný typ složky je AppointmentItem";
                res05 = "Je nám líto, ale tato složka nemůže být použita. Požadovaný typ složky je TaskItem";
                res06 = "Chyba, {0} je použit v jiném profilu. Prosím vyberte jiný.";
                this.NoBDAY.Text = "Vypnout upozornění narozenin";
                res07 = "Automatické vyhledání selhalo.";
                res08 = "Není možné detekovat autorizační kód Gmailu";
                res09 = "Musíte zadat svoji úplnou emailovou adresu Gmailu";
                res11 = "Není možné najít události v uvedené webcal URL";
                this.DelButton.Text = "Resetovat";

                this.SetCategory.Text = "Nastavit kategorii";
                this.res12 = "XiaoMi ID";
                this.res13 = "Yahoo App password";
                this.res12d = this.accountLabel.Text;
                this.res13d = this.Password.Text;
                res15 = "Automatická detekce adresy URL byla úspěšná. Po kliknutí na tlačítko Uložit, ECO spustí synchronizaci. Pro synchronizaci existujících místních položek Outlooku do cloudu postupujte následovně: \n\n1. Klikněte na Prohlížet místní v záložce Kontakty CardDAV a Kalendáře a úkoly CalDAV. \n\n2. Zvolte první profil v horní levé straně (výchozí kontakt nebo kalendář) \n\n3. V prostředním sloupci zvolte položky, které chcete synchronizovat do cloudu. Můžete použít tyto klávesové zkratky: Ctrl+A pro výběr všech, Ctrl+G pro výběr šedivých položek, které ješte nebyly synchronizovány. \n\n4. Klikněte na tlačítko O2C Kopírovat Outlook na cloud a zvolte cílový cloud pro spuštění nahrávání.";
                res16 = "Push notifikace Gmailu";
                res17 = "Push notifikace Google kalendáře";
                res21 = "Pokud je vaše Apple ID chráněno pomocí dvoufázového ověření nebo dvoufaktorového ověření, budete se muset k aplikacím a službám, které nepodporují zadávání ověřovacích kódů, přihlašovat pomocí hesla pro konkrétní aplikaci.";
                res22 = "https://support.apple.com/cs-cz/HT204397";
            }
            else if (ThisAddIn.LANGID == "SK")
            {
                // SK branch: sets the common captions, res01 to res09, res11 to res17, res12d and
                // res13d. It does not assign res18 to res22, so those keep their earlier values.
                this.Text = "Účet";
                this.grpAcct.Text = "Nastavenie účtu";
                this.serverLabel.Text = "Adresa domény (CardDAV/CalDAV) nebo webcal://";
                this.accountLabel.Text = "E-mailová adresa alebo prihlasovacie meno";
                this.Password.Text = "Heslo";
                this.eEnabled.Text = "Povolené";
                this.TEST.Text = "TEST";
                this.SaveButton.Text = "Použiť";
                this.QuitButton.Text = "Ukončiť";

                this.grpOption.Text = "Možnosti synchronizácie";
                this.NoAlarm.Text = "Zakázať upozornenia";
                this.cardFolderLabel.Text = "Základný názov zložky pro kontakty CardDAV";
                this.calFolderLabel.Text = "Základný názov zložky pro kalendáre CalDAV";
                this.taskFolderLabel.Text = "Základný názov zložky pro kalendáre úlohy CalDAV";
                this.ReadOnlyAcct.Text = "Iba na čítanie (jednosmerné synchronizovanie z cloudu do Outlooku)";
                res01 = "Profily";
                res02 = "V prípade, že nie ste vlastník profilu, je doporučené zaškrtnúť 'Iba na čítanie' a 'zakázať upozornenia' (alebo 'zakázať narodeniny'). Dôvodom toho je, aby sa zabránilo zbytočnému zobrazovaniu upozornení počas prezerania cudzích profilov. Pokiaľ toto nastavenie nezaškrtnete, budete môcť upravovať schôdzky a úlohy, ktoré vám nepatria. Pôvodné nastavenie upozornenia bude na CalDAV servery zmenené a vlastníkovi sa nezobrazí upozornenie (bude sa zobrazovať vám).";
                this.adrUrlLabel.Text = "Adresár URL (kliknite TEST na auto detekciu)";
                this.calUrlLabel.Text = "Kalendár URL";
                this.taskUrlLabel.Text = "Úloha URL";
                res03 = "Táto zložka nemôže byť použitá, vyžadovaná zložka je typu ContactItem";
                res04 = "Táto zložka nemôže byť použitá, vyžadovaná zložka je typu AppointmentItem";
                res05 = "Táto zložka nemôže byť použitá, vyžadovaná zložka je typu TaskItem";
                res06 = "Chyba, {0} je už použitý v inom profile, prosím vyberte iný.";
                this.NoBDAY.Text = "Zakázať narodeniny";
                res07 = "Automatická detekcia zlyhala.";
                res08 = "Nemožno detekovať autorizačný kód Gmailu";
                res09 = "Zadajte vašu celú emailovú adresu pre Gmail do kolónky Účet.";
                res11 = "Nemožno nájsť žiadnu udalosť na webcal URL";
                this.DelButton.Text = "Reset";

                this.SetCategory.Text = "Nastav kategóriu";
                this.res12 = "XiaoMi ID";
                this.res13 = "Yahoo App heslo";
                this.res12d = this.accountLabel.Text;
                this.res13d = this.Password.Text;
                res14 = "Live Connect API má rôzne obmedzenia pri synchronizácii. Pre viac informácií, si prečítajte nasledujúce link:\nhttp://www.mailsuite.example/support.php?path=Outlook.com%20%28Hotmail%29";
                res15 = "URL auto-detekcia úspešná. Po kliknutí na Použiť a Ukončiž, ECO automaticky spustí synchronizáciu. Pre synchronizáciu existujúcich lokálnych Outlook zložiek na Cloud, prosím nasledujte inštrukcie :  \n\n1. Kliknite na vybrať lokálne, medzi CardDAV kontakt ponukou a CalDAV ponukou pre kalendáre a úlohy. \n\n2. Vyberte prvý profil vľavo hore (základné kontakty alebo kalendáre) \n\n3. Vyberte položku v strede stĺpca, pre nahranie na Cloud. Klávesové skratky sú: Ctrl+A vybrať všetko alebo Ctrl+G vybrať sivú položku, ktorá nebola zatiľ synchronizovaná. \n\n4. Kliknite na tlačítko O2C Kopírovanie z Outlooku do Cloudu a vyberte cieľový profil na cloudu, pre začatie nahrávania.";
                res16 = "Push notifikácie Gmailu";
                res17 = "Push notifikácie Google kalendára";
            }
            else if (ThisAddIn.LANGID == "JP")
            {
                // JP branch: sets the common captions, res01 to res09, res11 to res13, res12d,
                // res13d and res15 to res22. res14 is the only one of res14 to res22 it skips, so
                // it keeps whatever value it held before.
                this.Text = "アカウント";
                this.grpAcct.Text = "アカウント設定";
                this.serverLabel.Text = "CardDAV/CalDAV のホストネーム 又は、webcal:// URL";
                this.accountLabel.Text = "E-mail アドレス又は、ユーザーネーム";
                // As in ZH_TW, the accountLabel copy directly follows its caption, and the
                // Password copy directly follows Password. Each copy captures exactly the text
                // assigned one line earlier.
                res12d = this.accountLabel.Text;
                this.Password.Text = "パスワード";
                res13d = this.Password.Text;
                this.eEnabled.Text = "使用可能";
                this.TEST.Text = "テスト";
                this.SaveButton.Text = "適用";
                this.QuitButton.Text = "閉じる";

                this.grpOption.Text = "同期設定";
                this.NoAlarm.Text = "アラートを無効にする";
                this.cardFolderLabel.Text = "CardDAV 連絡先フォルダのデフォルト名";
                this.calFolderLabel.Text = "CalDAV カレンダーフォルダのデフォルト名";
                this.taskFolderLabel.Text = "CalDAV タスクフォルダのデフォルト名";
                this.ReadOnlyAcct.Text = "読込のみ (クラウドからアウトルックに片方向同期)";
                res01 = "プロファイル";
                res02 = "プロファイルの所有者でない場合、オプションの「読込のみ」と「アラートを無効にする」（又は「誕生日を無効にする」）の両方にチェックマークをすることを推奨します。";
                this.adrUrlLabel.Text = "連絡先 URL (自動検索するには「テスト」をクリック)";
                this.calUrlLabel.Text = "カレンダー URL";
                this.taskUrlLabel.Text = "タスク URL";
                res03 = "このフォルダは使用不可能です。コンタクトアイテム形式のフォルダを選択して下さい";
                res04 = "このフォルダは使用不可能です。アポイントメントアイテム形式のフォルダを選択して下さい";
                res05 = "このフォルダは使用不可能です。タスクアイテム形式のフォルダを選択して下さい";
                res06 = "エラー {0} は他のプロファイルで使用中です。他のフォルダを選択して下さい";
                this.NoBDAY.Text = "誕生日を無効にする";
                res07 = "自動検出失敗";
                res08 = "Gmail の認証による承認コードの検出失敗";
                res09 = "アカウントを編集する空欄に、正確な Gmail アドレスを入力して下さい";
                res11 = "webcal URL に VEVENT が見つかりません";
                this.DelButton.Text = "リセット";

                this.SetCategory.Text = "カテゴリー設定";
                this.res12 = "XiaoMi ID";
                this.res13 = "Yahoo パスワード";
                res15 = "アカウントのテストに成功しました。「適用」ボタンをクリック後、「閉じる」をクリックすると同期を開始します。その後、同期プロファイル設定前からあるOutlook側のデータをクラウドと同期させたい場合、以下の手順を実施します。\n\n1.CardDAVまたはCalDAVアクション欄の「ローカルを参照する」を開きます。\n\n2.画面左、一番上のプロファイル（既定の連絡先または予定表）を選択します。\n\n3. クラウドに同期させたいアイテムを選択します。（全てのアイテムを選択するには、キーボードで「Ctrl+A」を押してください。また「Ctrl+G」でクラウドと未同期のアイテムだけを選択することも出来ます。）\n\n4.「O2C」ボタンをクリックし、同期させたいプロファイルを選択して、データをアップロードします。";
                res16 = "Gmailのプッシュ通知";
                res17 = "Googleカレンダーのプッシュ通知";
                res18 = "Gmailアドレスを入力します";
                res19 = "「テスト」ボタンをクリックして下さい";
                res20 = "「適用」ボタンをクリックして下さい";
                res21 = "Apple ID が 2 ステップ確認または 2 ファクタ認証で保護されている場合、確認コードの入力に対応していない App やサービスを使ってアカウントにサインインする際は、App 用パスワードを使う必要があります。";
                res22 = "https://support.apple.com/ja-jp/HT204397";
            }
            else if (ThisAddIn.LANGID == "HU")
            {
                // HU branch: sets the common captions, res01 to res09, res11 to res17, res12d and
                // res13d. It does not assign res18 to res22.
                this.Text = "Fiók";
                this.grpAcct.Text = "Fiók beállítások";
                this.serverLabel.Text = "Hostnév (CardDAV/CalDAV) vagy webcal:// URL";
                this.accountLabel.Text = "Teljes e-mail cím vagy Felhasználónév";
                this.Password.Text = "Jelszó";
                this.eEnabled.Text = "Engedélyezve";
                this.TEST.Text = "TESZT";
                this.SaveButton.Text = "Alkalmaz";
                this.QuitButton.Text = "Kilépés";

                this.grpOption.Text = "Szinkronizálási beállítások";
                this.NoAlarm.Text = "Riasztások tiltása";
                this.cardFolderLabel.Text = "Default CardDAV névjegy mappa neve";
                this.calFolderLabel.Text = "Default CalDAV naptár mappa neve";
                this.taskFolderLabel.Text = "Default CalDAV teendő mappa neve";
                this.ReadOnlyAcct.Text = "Csak olvasás (Egyirányú szinkronizáció felhőből Outlookra)";
                res01 = "Profilok";
                res02 = "Ha nem te vagy a profil tulajdonosa, ajánlott kipipálni a 'Csak olvasás' és 'Riasztások tiltása' (vagy 'Születésnapok tiltása') opciót, hogy ha olyan profilban vagy, ami nem a tiéd, ne hallj folyamatosan felesleges riasztásokat. Másfelől, ha ragaszkodsz az üresen hagyáshoz, módosíthatod azokat a találkozókat és feladatokat, amelyek máshoz tartoznak. Ennek következményeként a caldav szerveren az eredeti események elvesztik riasztásra vonatkozó beálltásaikat,és a tulajdonos akkor sem fogja hallani azokat, amikor kellene. Kérlek vedd ezt figyelembe.";
                this.adrUrlLabel.Text = "Címjegyzék URL (Kattints a TESZT-re az auto kereséshez)";
                this.calUrlLabel.Text = "Naptár URL";
                this.taskUrlLabel.Text = "Teendő URL";
                res03 = "Sajnálom, ezt a mappát nem lehet használni, szükséges mappa típusa NévjegyTárgy";
                res04 = "Sajnálom, ezt a mappát nem lehet használni, szükséges mappa típusa TalálkozóTárgy";
                res05 = "Sajnálom, ezt a mappát nem lehet használni, szükséges mappa típusa TeendőTárgy";
                res06 = "Hiba, {0} egy másik profil használja, kérlek válassz egy másikat.";
                this.NoBDAY.Text = "Szülinapok tiltása";
                res07 = "Auto felkutatás meghiúsult.";
                res08 = "Nem lehet felkutatni a Gmail hitelesítő mini-böngésző engedélyező kódját";
                res09 = "Írd be a teljes Gmail e-mail címedet a Fiók módosítás dobozba.";
                res11 = "Nem található ESEMÉNY a webcal URL-ben";
                this.DelButton.Text = "Újraindít";


                this.SetCategory.Text = "Kategória beállítása";
                this.res12 = "XiaoMi ID";
                this.res13 = "Yahoo App jelszó";
                this.res12d = this.accountLabel.Text;
                this.res13d = this.Password.Text;
                res14 = "A Live Connect API szinkronizációkor számos korlátozással rendelekezik. Ha többet szeretnél tudni erről, tekintsd meg a következő linket:\nhttp://www.mailsuite.example/support.php?path=Outlook.com%20%28Hotmail%29";
                res15 = "URL auto-felderítés sikeres. Miután az Alkalmaz-ra és Kilépés-re kattintunk, az ECO elkezdi a szinkronizálást. Már létező helyi Outlook tárgyak felhőre való szinkronizálásához, kérjük kövesd a következő lépéseket:  \n\n1. Kattints a  Helyi böngészésé-re a CardDAV műveletekre a névjegyekhez és CalDAV műveletekre a naptárhoz és teendőkhöz. \n\n2. Válaszd ki az első profilt a bal felső oldalon (alapértelmezett névjegyek és naptárok) \n\n3. Válaszd ki a középső oszlopban található tárgyakat, amiket feltöltesz a felhőbe. Gyorsbillentyűket is használhatsz: Ctrl+A összes kijelölése Ctrl+G szürke, még nem szinkronizált elemek kiválasztása. \n\n4. Kattints az O2C Outlook Cloud-ra másolása gombra és válassz ki egy  Cloud célprofilt, ahova fel akarok tölteni a dolgokat.";
                res16 = "Gmail push értesítés";
                res17 = "Google Naptár push értesítés";
            }
            else if (ThisAddIn.LANGID == "PL")
            {
                // PL branch: sets the same fields as HU, that is the common captions, res01 to
                // res09, res11 to res17, res12d and res13d, and not res18 to res22.
                this.Text = "Konto";
                this.grpAcct.Text = "Opcje konta";
                this.serverLabel.Text = "Nazwa hosta (CardDAV/CalDAV) lub webcal:// URL";
                this.accountLabel.Text = "Pełny adres email lub Nazwa Użytkownika";
                this.Password.Text = "Hasło";
                this.eEnabled.Text = "Włączone";
                this.TEST.Text = "TEST";
                this.SaveButton.Text = "Zastosuj";
                this.QuitButton.Text = "Wyjdź";

                this.grpOption.Text = "Opcje synchronizacji";
                this.NoAlarm.Text = "Wyłącz powiadomienia";
                this.cardFolderLabel.Text = "Domyślna nazwa folderu kontaktów CardDAV";
                this.calFolderLabel.Text = "Domyślna nazwa folderu kalnedarzy CardDAV";
                this.taskFolderLabel.Text = "Domyślna nazwa folderu zadań CardDAV";
                this.ReadOnlyAcct.Text = "Tylko do odczytu (Synchronizacja jednokierunkowa z chmury do programu Outlook)";
                res01 = "Profile";
                res02 = "W przypadku, gdy nie jest właścicielem profilu, zaleca się zaznaczyć zarówno opcje \"Tylko do odczytu\" jak i \"Wyłącz powiadomienia\" (lub \"Wyłącz powiadomienia urodzin\"). Zabieg ten jest przeprowadzony, aby uniknąć niepotrzebnych powiadomień podczas przeglądania profilu, który nie należy do Ciebie. Z drugiej strony, jeśli nalegasz, aby nie zaznaczać tej opcji, będziesz w stanie zmieniać edytować spotkania lub zadań, które należą do kogoś innego. W wyniku alarmy oryginalnych wydarzenia na serwerze CalDAV zostaną usunięte, a właściciel nie będzie słyszał żadnych powiadomień o zdarzeniach, które miały ustawione opcje powiadomienia. Proszę zrozumieć ten problem.";
                this.adrUrlLabel.Text = "Adres URL ksiązki kontaktowej (kliknij TEST aby wykryć automatycznie)";
                this.calUrlLabel.Text = "Adres URL kalendarza";
                this.taskUrlLabel.Text = "Adres URL Zadań";
                res03 = "Niestety, ten folder nie może być użyty, wymagany rodzaj folderu to ContactItem";
                res04 = "Niestety, ten folder nie może być użyty, wymagany rodzaj folderu to AppointmentItem";
                res05 = "Niestety, ten folder nie może być użyty, wymagany rodzaj folderu to TaskItem";
                res06 = "Błąd, {0} został użyty w innym profilu, prosimy wybrać inną opcję.";
                this.NoBDAY.Text = "Wyłącz powiadomienia urodzin";
                res07 = "Automatyczne wykrywanie zakończone niepowodzeniem";
                res08 = "Nie można wykryć kodu autoryzacji podanego przez mini przeglądarkę procesu autoryzacji Gmail";
                res09 = "Musisz podać swój pełny adres Gmail w polu edycyjnym Konto";
                res11 = "Nie można odnaleźć żadengo VEVENT w webcal URL";
                this.DelButton.Text = "Reset";
                

                this.SetCategory.Text = "Ustaw kategorię";
                this.res12 = "XiaoMi ID";
                this.res13 = "Hasło Yahoo App";
                this.res12d = this.accountLabel.Text;
                this.res13d = this.Password.Text;
                res14 = "The Live Connect API posiada znaczną ilość różnych ograniczeń podczas synchronizacji. Aby uzyskać więcej informacji, należy zapoznać się z zawartością poniższego linku:\nhttp://www.mailsuite.example/support.php?path=Outlook.com%20%28Hotmail%29";
                res15 = "Auto wykrywanie URL zakończone sukcesem. Po kliknięciu na Zastosuj i Wyjdź, ECO rozpocznie synchronizację. Aby zsynchronizować istniejące pliki lokalne programu Outlook do Chmury, wykonaj następujące czynności: \n \n1. Kliknij Przeglądaj lokalne powyżej akcji CardDAV dla kontaktów i akcji CalDAV do kalendarzy i zadań. \n \n2. Wybierz pierwszy profil od góry z lewej strony (domyślnie kontakty lub kalendarze) \n \n3. Wybierz elementy w środkowej kolumnie, aby przesłać je do Chmury. Dostępne są skróty klawiszowe: Ctrl + A, aby zaznaczyć wszystkio lub Ctrl + G, aby wybrać podświetlone na szaro przedmioty, które nie zostały jeszcze zsynchronizowane. \n \n4. Kliknij na Kopiowanie O2C z programu Outlook do Chmury i wybierz profil docelowy Chmury, aby rozpocząć przesyłanie";
                // res16 and res17 here repeat the EN_US text, so the push-notification captions
                // are not localized under PL while the surrounding captions are.
                res16 = "Gmail push notification";
                res17 = "Google Calendar push notification";
            }
            else if (ThisAddIn.LANGID == "DE")
            {
                // DE branch: sets the common captions, res01 to res09, res11 to res17, res12d,
                // res13d, res21 and res22. It does not assign res18 to res20.
                this.Text = "Konto";
                this.grpAcct.Text = "Kontoeinstellungen";
                this.serverLabel.Text = "Hostname (CardDAV/CalDAV) der webcal:// URL";
                this.accountLabel.Text = "Komplette E-Mail Adresse oder Nutzername";
                res12d = this.accountLabel.Text;

                this.Password.Text = "Passwort";
                res13d = this.Password.Text;
                this.eEnabled.Text = "Aktiviert";
                this.TEST.Text = "TEST";
                this.SaveButton.Text = "Speichern";
                this.QuitButton.Text = "Schließen";

                this.grpOption.Text = "Synchronisierungsoptionen";
                // This NoAlarm caption ends with a trailing space, which is stored and displayed
                // as part of the text.
                this.NoAlarm.Text = "Erinnerungen deaktivieren ";
                this.cardFolderLabel.Text = "Standardordner für CardDAV-Kontakte";
                this.calFolderLabel.Text = "Standardordner für CalDAV-Kalender";
                this.taskFolderLabel.Text = "Standardordner für CalDAV-Aufgaben";
                this.ReadOnlyAcct.Text = "Nur lesen (Einwegsynchronisierung von Cloud zu Outlook)";
                res01 = "Profil";
                res02 = "Für den Fall, dass sie nicht der Eigentümer des Profils sind, empfehlen wir Ihnen nur lesend auf das Konto zuzugreifen sowie die Alarme zu deaktivieren. ";
                this.adrUrlLabel.Text = "Adressbuch-URL (Für eine automatische Erkennung drücken Sie 'Test')";
                this.calUrlLabel.Text = "Kalender URL";
                this.taskUrlLabel.Text = "Aufgaben URL";
                res03 = "Dieser Ordner kann nicht benutzt werden. Es ist ein Ordner vom Typ Kontakte erforderlich";
                res04 = "Dieser Ordner kann nicht benutzt werden. Es ist ein Ordner vom Typ Kalender erforderlich";
                res05 = "Dieser Ordner kann nicht benutzt werden. Es ist ein Ordner vom Typ Aufgabe erforderlich";
                res06 = "Fehler: {0} wird bereits in einem anderen anderen Profil benutzt. Bitte wählen Sie ein anderes Profil.";
                this.NoBDAY.Text = "Geburtstage deaktivieren";
                res07 = "Automatische Erkennung ist fehlgeschlagen.";
                res08 = "Es ist nicht möglich den Autorisierungscode zu erfassen der vom Gmail-Autentifizierungs-Mini-Browser übergeben wurde.";
                res09 = "Sie müssen Ihre komplette Gmail-E-Mail Adresse eingeben.";
                res11 = "Es ist nicht möglich einen VEVENT in der webcal-URL zu finden,";
                this.DelButton.Text = "Zurücksetzen";

                this.SetCategory.Text = "Kategorie festlegen";
                this.res12 = "XiaoMi ID";
                this.res13 = "Yahoo App Passwort";
                res14 = "Die Live Connect API hat verschiedene Einschränkungen bei der Synchronisierung. Für weitere Informationen lesen Sie bitte Folgendes: link:\nhttp://www.mailsuite.example/support.php?path=Outlook.com%20%28Hotmail%29";
                res15 = "URL Automatische Erkennung erfolgreich. Nachdem Sie auf Anwenden und Schließen geklickt haben, wird ECO mit der Synchronisierung beginnen. Um vorhandene lokale Outlook Elemente mit der Cloud zu synchronisieren, fahren Sie bitte mit den folgenden Schritten fort:  \n\n1. Klicken Sie auf Browse local über den CardDAV Aktionen für Kontake und CalDAV Aktionen für Kalender und Aufgaben. \n\n2. Wählen Sie das Profil ganz oben links (Standardmäßige Kontakte und Kalender) \n\n3. Wählen Sie Elemente der mittleren Spalte, um zur Cloud hochzuladen. Es sind Hotkeys vorhanden: Strg+A, um alles auszuwählen oder Strg+G, um graugefärbte Elemente auszuwählen, die noch nicht synchronisiert worden sind. \n\n4. Klicken Sie auf den Button für O2C Outlook to Cloud Copy  und wählen Sie ein Ziel-Cloud-Profil, um mit dem Hochladen zu beginnen.";
                res16 = "Gmail Push Benachrichtigungen";
                res17 = "Google Kalendar Push Benachrichtigungen";
                res21 = "Wenn Ihre Apple-ID mit der zweistufigen Bestätigung oder der Zwei-Faktor-Authentifizierung geschützt ist, müssen Sie ein anwendungsspezifisches Passwort verwenden, um sich mit Apps oder Diensten, die die Eingabe von Überprüfungscodes nicht unterstützen, bei Ihrem Account anzumelden.";
                res22 = "https://support.apple.com/de-de/HT204397";
            }
            else if (ThisAddIn.LANGID == "EN_US")
            {
                // EN_US branch: assigns every caption and every res field that any branch touches,
                // from res01 to res22 except res10. Its text is what PushMail and the res fields
                // receive when LANGID is "EN_US"; any other value only reaches this branch if it
                // matches the literal exactly.
                this.Text = "Account";
                this.grpAcct.Text = "Account settings";
                this.serverLabel.Text = "Hostname (CardDAV/CalDAV) or webcal:// URL";
                this.accountLabel.Text = "Full e-mail address or Username";
                res12d = this.accountLabel.Text;

                this.Password.Text = "Password";
                res13d = this.Password.Text;
                this.eEnabled.Text = "Enabled";
                this.TEST.Text = "TEST";
                this.SaveButton.Text = "Apply";
                this.QuitButton.Text = "Quit";

                this.grpOption.Text = "Sync options";
                this.NoAlarm.Text = "Disable alerts";
                this.cardFolderLabel.Text = "Default CardDAV contact folder name";
                this.calFolderLabel.Text = "Default CalDAV calendar folder name";
                this.taskFolderLabel.Text = "Default CalDAV task folder name";
                this.ReadOnlyAcct.Text = "Read Only (One way sync from cloud to Outlook)";
                res01 = "Profiles";
                res02 = "In case you are not the owner of a profile, it is recommended to put checkmarks on both 'Read Only' and 'Disable alerts' (or 'Disable birthdays') options. The reason behind it is to avoid hearing unnecessary alerts while viewing the profile that does not belong to you. On the other hand, if you insist to keep them unchecked, you are able to edit appointments or tasks that belong to someone else. The end-result will cause the original events on the caldav server lose the alarm settings, and the owner will not hear event alerts when they are supposed to. Please understand this behavior.";
                this.adrUrlLabel.Text = "Adressbook URL (click TEST to auto detect)";
                this.calUrlLabel.Text = "Calendar URL";
                this.taskUrlLabel.Text = "Task URL";
                res03 = "Sorry, this folder can not be used, required folder type is ContactItem";
                res04 = "Sorry, this folder can not be used, required folder type is AppointmentItem";
                res05 = "Sorry, this folder can not be used, required folder type is TaskItem";
                res06 = "Error, {0} is used in another profile, please choose another one.";
                this.NoBDAY.Text = "Disable birthdays";
                res07 = "Auto discovery failed.";
                res08 = "Unable to detect authorization code given by Gmail authentication mini-browser";
                res09 = "You have to enter your full Gmail e-mail address in the Account edit box";
                res11 = "Unable to find any VEVENT in webcal URL";
                this.DelButton.Text = "Reset";


                this.SetCategory.Text = "Set category";
                this.res12 = "XiaoMi ID";
                this.res13 = "Yahoo App password";
                res14 = "The Live Connect API has various limitations upon synchronization. For more info, please read the following link:\nhttp://www.mailsuite.example/support.php?path=Outlook.com%20%28Hotmail%29";
                res15 = "URL auto-detection successful. After clicking on Apply and Quit, ECO will start sync. To sync existing local Outlook items to the Cloud, please proceed the following steps:  \n\n1. Click on Browse local above CardDAV actions for contacts and CalDAV actions for calendars and tasks. \n\n2. Select the first profile on top-left (default contacts or calendars) \n\n3. Select items in the middle column to upload to the Cloud. Hot keys are available: Ctrl+A to select all or Ctrl+G to select gray-coloured items which have not yet been synced. \n\n4. Click on O2C Outlook to Cloud Copy button and select a Cloud target profile to start uploading.";
                res16 = "Gmail push notification";
                res17 = "Google Calendar push notification";
                res18 = "Fill in your Gmail account";
                res19 = "click on TEST";
                res20 = "click on APPLY";
                res21 = "You'll need to use an app-specific password to sign in to your iCloud account using ECO";
                res22 = "https://support.apple.com/en-us/HT204397";
            }
            else if (ThisAddIn.LANGID == "DK")
            {
                // DK branch: sets the common captions, res01 to res09, res11 to res13, res12d,
                // res13d, res16 and res17. Like AR, it does not assign res14, res15 or res18 to
                // res22. For example, with LANGID "DK", PushMail gets this branch's res16 while
                // res15 keeps its prior content.
                this.Text = "Konto";
                this.grpAcct.Text = "Konto indstillinger";
                this.serverLabel.Text = "Hostname (CardDAV/CalDAV) eller webcal:// URL";
                this.accountLabel.Text = "Fuld e-mail adresse eller brugernavn";
                this.Password.Text = "Kodeord";
                this.eEnabled.Text = "Aktiveret";
                this.TEST.Text = "TEST";
                this.SaveButton.Text = "Anvend";
                this.QuitButton.Text = "Afslut";

                this.grpOption.Text = "Synk indstillinger";
                this.NoAlarm.Text = "Deaktiver advarsel";
                this.cardFolderLabel.Text = "Standard CardDAV kontakt mappe navn";
                this.calFolderLabel.Text = "Standard CalDAV kalender mappe navn";
                this.taskFolderLabel.Text = "Standard CalDAV Opgave mappe navn";
                this.ReadOnlyAcct.Text = "Skrivebeskyttet (Envejs synk fra cloud til Outlook)";
                res01 = "Profiler";
                res02 = "Hvis du ikker er ejer af profilen anbefaler vi at sætte flueben i 'Skrivebeskyttet' og 'Deaktivere alarmer' (eller 'Deaktivere fødselsdage') indstillinger. Begrundelsen er for at undgå at unødvendige alarmer imens du er inde i en profil som ikke tilhører dig. Men hvis du insitere på at have dem umarkeret,vil du være i stand til at ændre aftaler og opgaver som tilhører en anden. Resultatet kan ende med at caldav serveren mister alarm instillingerne og profil ejeren vil være uvidne omkring dette. Vær forstående omkring dette";
                this.adrUrlLabel.Text = "Adressebog URL (Klik TEST for at auto detektere)";
                this.calUrlLabel.Text = "Kalender URL";
                this.taskUrlLabel.Text = "Opgave URL";
                res03 = "Undskyld, denne folder kan ikke bruges, mappe type som kræves er ContactItem";
                res04 = "Undskyld, denne folder kan ikke bruges, mappe type som kræves er AppointmentItem";
                res05 = "Undskyld, denne folder kan ikke bruges, mappe type som kræves er TaskItem";
                res06 = "Fejl, {0} bliver brugt af en anden profil, venligst vælg en anden.";
                this.NoBDAY.Text = "Deaktiver fødselsdage";
                res07 = "Auto discovery mislykket.";
                res08 = "Ikke i stand til at finde  adgangskoden fra GMail autentifikation mini-browser.";
                res09 = "Indtast din fulde email addresse i konto rediger boksen";
                res11 = "Ikke i stand til at finde nogen VEVENT i webcal URL";
                this.DelButton.Text = "Nulstil";

                this.SetCategory.Text = "Set kategori";
                this.res12 = "XiaoMi ID";
                this.res13 = "Yahoo App kodeord";
                this.res12d = this.accountLabel.Text;
                this.res13d = this.Password.Text;
                res16 = "Gmail push notifikationer";
                res17 = "Google kalender push notifikationer";
            }
            else if (ThisAddIn.LANGID == "NL")
            {
                // NL branch: sets the common captions, res01 to res09, res11 to res20, res12d and
                // res13d. It does not assign res21 or res22.
                this.Text = "Account";
                this.grpAcct.Text = "Account Instellingen";
                this.serverLabel.Text = "Hostname (CardDAV/CalDAV) of webcal:// URL";
                this.accountLabel.Text = "Volledig e-mail adres of gebruikersnaam";
                res12d = this.accountLabel.Text;
                this.Password.Text = "Wachtwoord";
                res13d = this.Password.Text;
                this.eEnabled.Text = "Ingeschakeld";
                this.TEST.Text = "TEST";
                this.SaveButton.Text = "Aanbrengen";
                this.QuitButton.Text = "Sluiten";

                this.grpOption.Text = "Sync Opties";
                this.NoAlarm.Text = "Alerts uitschakelen";
                this.cardFolderLabel.Text = "Default CardDAV contact folder naam";
                this.calFolderLabel.Text = "Default CalDAV agenda folder naam";
                this.taskFolderLabel.Text = "Default CalDAV taak folder naam";
                this.ReadOnlyAcct.Text = "Alleen lezen (eenrichtings sync van cloud naar Outlook)";
                res01 = "Profielen";
                res02 = "In het geval u niet de eigenaar bent van een profiel, is het aan te raden de opties 'Read Only' en 'Disable alerts'(of 'Disable birthdays') aan te vinken";
                this.adrUrlLabel.Text = "Adresboek URL (click TEST voor auto detect)";
                this.calUrlLabel.Text = "Agenda URL";
                this.taskUrlLabel.Text = "Taak URL";
                res03 = "Sorry, deze folder kan niet worden gebruikt. Vereist folder type is ContactItem";
                res04 = "Sorry, deze folder kan niet worden gebruikt. Vereist folder type is AppointmentItem";
                res05 = "Sorry, deze folder kan niet worden gebruikt. Vereist folder type is TaskItem";
                res06 = "Error, {0} is in gebruik in een ander profiel, kies AUB een andere";
                this.NoBDAY.Text = "Verjaardagen uitschakelen";
                res07 = "Automatische vinding gefaalt";
                res08 = "Detecteren van autorisatie code van Gmail authenticatie mini-browser niet mogelijk";
                res09 = "U moet uw volledige Gmail e-mail adres invoeren in het Account edit box";
                res11 = "Niet mogelijk een VEVENT te vinden in webcal URL";
                this.DelButton.Text = "Reset";

                this.SetCategory.Text = "Stel categorie in";
                this.res12 = "XiaoMi ID";
                this.res13 = "Yahoo App wachtwoord";
                res14 = "De Live Connect API heeft verschillende beperkingen bij het synchroniseren. Voor meer informatie lees a.u.b de volgende link :\nhttp://www.mailsuite.example/support.php?path=Outlook.com%20%28Hotmail%29";
                res15 = "URL auto-detection is succesvol.Nadat u op toepassen en afsluiten drukt zal ECO beginnen met synchroniseren. Om bestaande lokale Outlook items te syncen naar de Cloud kunt u deze stappen volgen: \n\n1. Klik op Browse local boven CardDAV voor opties voor contacten en CalDAV acties voor kalenders en taken.\n\n2.Selecteer het eerst profiel links boven(default contacten en kalenders) \n\n3. Selecteer items in de middelste colom om naar de Cloud te uploaden. Hot Keys zijn beschikbaar. Ctrl+A om alles te selecteren of Ctrl+G om alle grijze items te selecteren die reeds nog niet gesynced zijn. \n\n4. Klik op O2C Outlook naar Cloud kopie knop en selecteer een Cloud target profiel om uploaden te starten";
                res16 = "Gmail push notificatie";
                res17 = "Google Agenda push notificatie";
                res18 = "Vul uw Gmail account in";
                res19 = "klik op TEST";
                res20 = "klik op Aanbrengen";
            }
            else if (ThisAddIn.LANGID == "RU")
            {
                // RU branch: sets the common captions, res01 to res09, res11 to res17, res12d and
                // res13d. It does not assign res18 to res22.
                this.Text = "Учетная запись";
                this.grpAcct.Text = "Настройки учетной записи";
                this.serverLabel.Text = "Имя хоста (CardDAV/CalDAV) или webcal:// URL";
                this.accountLabel.Text = "Полное название адреса электронной почты или имя пользователя";
                res12d = this.accountLabel.Text;

                this.Password.Text = "Пароль";
                res13d = this.Password.Text;
                this.eEnabled.Text = "Включено";
                this.TEST.Text = "ТЕСТ";
                this.SaveButton.Text = "Принять";
                this.QuitButton.Text = "Закрыть";

                this.grpOption.Text = "Опции синхронизации";
                this.NoAlarm.Text = "Отключить уведомления";
                this.cardFolderLabel.Text = "Название папки контактов CardDAV по умолчанию";
                this.calFolderLabel.Text = "Название папки календаря CalDAV по умолчанию";
                this.taskFolderLabel.Text = "Название папки задач CalDAV по умолчанию";
                this.ReadOnlyAcct.Text = "Только чтение (односторонняя синхронизация из облака в Outlook)";
                res01 = "Профили";
                res02 = "В случае, если вы не являетесь владельцем учетной записи, рекомендуется поставить галочки в опциях 'Только чтение' и 'Отключить уведомления' (или 'Отключить Дни Рождения'). Отключение напоминаний позволит не получать уведомления при просмотре учетной записи, которая вам не принадлежит. Если вы желаете не отмечать данные опции галочками, вы можете вносить изменения в события или задачи, которые принадлежат другому человеку. Пожалуйста, обратите внимание на то, что исходное событие на сервере CalDAV утратит настройки будильника, и владелец учетной записи может пропустить его.";
                this.adrUrlLabel.Text = "URL ссылка адресной книги (нажмите ТЕСТ для автообнаружения)";
                this.calUrlLabel.Text = "URL ссылка календаря";
                this.taskUrlLabel.Text = "URL ссылка задач";
                res03 = "Извините, эта папка не может быть использована, требуемый тип папки ContactItem";
                res04 = "Извините, эта папка не может быть использована, требуемый тип папки AppointmentItem";
                res05 = "Извините, эта папка не может быть использована, требуемый тип папки TaskItem";
                res06 = "Ошибка, {0} использовано в другом профиле, пожалуйста, выберите другое.";
                this.NoBDAY.Text = "Отключить дни рождения";
                res07 = "Не удалось произвести автообнаружение";
                res08 = "Невозможно установить код авторизации, полученный от Gmail authentication";
                res09 = "Вам необходимо ввести полный адрес вашей электронной почты Gmail в поле ‘Настройки профиля’";
                res11 = "Не удалось найти никаких VEVENT в протоколе webcal URL";
                this.DelButton.Text = "Сброс";

                this.SetCategory.Text = "Установите категорию";
                this.res12 = "XiaoMi ID";
                this.res13 = "Yahoo App пароль";
                res14 = "Live Connect API имеет некоторе ограничения во время синхронизации. Для более подробной информации, пожалуйста, пройдите по следующей ссылке :\nhttp://www.mailsuite.example/support.php?path=Outlook.com%20%28Hotmail%29";
                res15 = "Автоопределение URL прошло успешно. После нажатия на Принять и Закрыть, плагин ECO начнет синхронизацию. Для синхронизации существующих локальных Outlook данных с облачным хранилищем, пожалуйста, следуйте нижеперечисленным этапам:  \n\n1. Нажмите на Найти на комрьютере в CardDAV действия: контакты и  CalDAV действия: календари и задачи. \n\n2. Выберите первый профиль на панели сверху слева (контакты или календари по умолчанию) \n\n3. Выберите значения в средней колонке, чтобы выгрузить данные в облако. Можете воспользоваться комбинацией горячих клавиш: Ctrl+A для выделить все или Ctrl+G для выделения только серых значений, которые не были еще синхронизированны  \n\n4. Нажмите на кнопку O2C Копирование из Outlook в Облако и выберите нужный профиль облачного хранилища, в который хотите начать выгрузку данных";
                res16 = "Push-уведомление Gmail";
                res17 = "Push-уведомление Google Календаря";
            }
            else if (ThisAddIn.LANGID == "MY")
            {
                // MY branch: sets the common captions, res01 to res09, res11 to res20, res12d and
                // res13d. It does not assign res21 or res22. Its field list matches ID's.
                this.Text = "Akaun";
                this.grpAcct.Text = "Tetapan akaun";
                this.serverLabel.Text = "Nama hos (CardDAV/CalDAV) atau webcal:// URL";
                this.accountLabel.Text = "Alamat e-mel penuh atau nama pengguna";
                this.Password.Text = "kata laluan";
                this.eEnabled.Text = "Dibolehkan";
                this.TEST.Text = "UJI";
                this.SaveButton.Text = "Memohon";
                this.QuitButton.Text = "Keluar";

                this.grpOption.Text = "Pilihan penyegerakkan";
                this.NoAlarm.Text = "Lumpuhkan amaran";
                this.cardFolderLabel.Text = "Lalaikan nama folder kenalan CardDAV";
                this.calFolderLabel.Text = "Lalaikan nama folder kalendar CalDAV";
                this.taskFolderLabel.Text = "Lalaikan nama folder tugasan CalDAV";
                this.ReadOnlyAcct.Text = "Baca sahaja (Penyegerakkan satu hala dari awan ke Outlook)";
                res01 = "Profil";
                res02 = "Sekiranya anda bukan pemilik sebuah profil, kami mengesyorkan untuk meletakkan tanda semak pada kedua-dua pilihan 'Baca Sahaja' dan 'Lumpuhkan Amaran' (atau 'Lumpuhkan Hari jadi'). Alasannya adalah untuk mengelak suara amaran-amaran yang tidak penting ketika melihat profil yang bukan kepunyaan anda. Sebaliknya, jika anda tetap ingin membiarkannya tanda bertanda, anda boleh mengedit perjanjian atau tugasan kepunyaan orang lain. Hasilnya akan menyebabkan acara awal pada pelayan CalDAV kehilangan tetapan penggera dan pemilik tidak akan boleh mendengar amaran acara ketika mereka seharusnya mendengarnya. Tolong mengerti tingkah laku ini.";
                this.adrUrlLabel.Text = "Alamat buku URL (klik UJI untuk mengesan automatik)";
                this.calUrlLabel.Text = "URL kalendar";
                this.taskUrlLabel.Text = "URL tugasan";
                res03 = "Maaf, folder ini tidak boleh digunakan,jenis folder yang diperlukan ialah BaranganKenalan";
                res04 = "Maaf, folder ini tidak boleh digunakan,jenis folder yang diperlukan ialah BaranganPerjanjian";
                res05 = "Maaf, folder ini tidak boleh digunakan,jenis folder yang diperlukan ialah BaranganTugasan";
                res06 = "Kesalahan, {0} telah digunakan pasa profil lain, silakan pilih yang lain.";
                this.NoBDAY.Text = "Lumpuhkan Hari Jadi";
                res07 = "Penemuan automatik gagal";
                res08 = "Tidak dapat mengesan kod pemberian kuasa yang diberi oleh pengesahan mini-browser Gmail";
                res09 = "Anda perlu memasukkan alamat e-mel penuh Gmail anda pada kotak edit Akaun";
                res11 = "Tidak dapat mencari sebarang VEVENT dalam webcal URL";
                this.DelButton.Text = "Set Semula";


                this.SetCategory.Text = "Kategori set";
                this.res12 = "ID Xiaomi";
                this.res13 = "Kata laluan aplikasi Yahoo";
                this.res12d = this.accountLabel.Text;
                this.res13d = this.Password.Text;
                res14 = "Live Connect API mempunyai pelbagai batasan ketika penyegerakkan. Untuk maklumat lanjut, silakan baca pautan berikut ini :\nhttp://www.mailsuite.example/support.php?path=Outlook.com%20%28Hotmail%29";
                res15 = "Pengesanan automatilk URL berjaya. Selepas mengklik pada MEMOHON dan KELUAR, ECO akan mulai penyegerakkan. Untuk menyegerakkan barangan Outlook tempatan ke Awan, silakan lanjut pada langkah-langkah berikut: \n\n1. Klik pada Layari tempatan di atas tindakan CardDAV untuk kenalan dan tindakan CalDAV untuk kalendar dan tugasan. \n\n2. Pilih profil pertama pada bahagian kiri atas (lalaikan kenalan atau kalendar). \n\n3. Pilih barangan pada bahagian tengah kolum untuk menaik muat ke Awan. Kunci panas tersedia:Ctrl+A untuk pilih semua atau Ctrl+G untuk pilih barangan berwarna kelabu yang belum disegerakkan. \n\n4. Klik pada O2C Outlook ke Awan tombol Salin dan pilih sebuah profil sasaran Awan untuk mulai menaik muat.";
                res16 = "Gmail push notification";
                res17 = "Google Calendar push notification";
                res18 = "Isi akaun Gmail anda";
                res19 = "Tekan tombol UJI untuk menguji";
                res20 = "Tekan tombol MEMOHON untuk menyimpan";
            }
            else if (ThisAddIn.LANGID == "FR")
            {
                // FR branch: sets the common captions, res01 to res09, res11 to res20, res12d and
                // res13d. It does not assign res21 or res22.
                this.Text = "Compte";
                this.grpAcct.Text = "Paramètres du compte";
                this.serverLabel.Text = "Nom d'hôte (CardDAV/CalDAV) ou webcal:// URL";
                this.accountLabel.Text = "Adresse e-mail complète ou Nom d'utilisateur";
                res12d = this.accountLabel.Text;

                this.Password.Text = "Mot de passe";
                res13d = this.Password.Text;
                this.eEnabled.Text = "Activer";
                this.TEST.Text = "TESTER";
                this.SaveButton.Text = "Appliquer";
                this.QuitButton.Text = "Quitter";

                this.grpOption.Text = "Options de synchro";
                this.NoAlarm.Text = "Désactiver les alertes";
                this.cardFolderLabel.Text = "Nom du dossier CardDAV de contact par défaut";
                this.calFolderLabel.Text = "Nom du dossier CalDAV de calendriers par défaut";
                this.taskFolderLabel.Text = "Nom du dossier CalDAV de tâches par défaut";
                this.ReadOnlyAcct.Text = "Lecture seule (Synchro à sens unique depuis le serveur vers Outlook)";
                res01 = "Profils";
                res02 = "Si vous n'êtes pas le propriétaire du profil, il est recommandé de cocher 'Lecture Seule' et 'Désactiver les alertes' (ou 'Désactiver les anniversaires'). Ceci afin d'éviter de recevoir des alertes lorsque vous êtes sur un profil qui ne vous appartient pas. D'un autre côté, si vous tenez à ne pas activer ces options, vous serez capable de modifier les rendez-vous ou les tâches qui appartiennent à quelqu'un d'autre. Cela causera une perte de la configuration des alarmes sur l'évènement original stocké sur le serveur caldav, et ainsi le propriétaire ne recevra pas ces alertes comme il le devrait. Nous vous prions de prendre garde à ce fonctionnement.";
                this.adrUrlLabel.Text = "URL du carnet d'adresses (cliquer sur TEST pour détecter automatiquement)";
                this.calUrlLabel.Text = "URL du calendrier";
                this.taskUrlLabel.Text = "URL des tâches";
                res03 = "Désolé, ce répertoire ne pas être utilisé, un répertoire de type ContactItem est requis";
                res04 = "Désolé, ce répertoire ne pas être utilisé, un répertoire de type AppointmentItem est requis";
                res05 = "Désolé, ce répertoire ne pas être utilisé, un répertoire de type TaskItem est requis";
                res06 = "Erreur, {0} est utilisé par un autre profil, veuillez en sélectionner un autre.";
                this.NoBDAY.Text = "Désactiver les anniversaires";
                res07 = "La détection automatique a échoué";
                res08 = "Incapable de détecter le code d'autorisation donné par le mini-navigateur d'authentification de Gmail";
                res09 = "Vous devez entrer votre adresse Gmail complète dans le champ Compte";
                res11 = "Impossible de trouver VEVENT dans webcal URL";
                this.DelButton.Text = "Réinitialiser";
                this.SetCategory.Text = "Définir catégorie";
                this.res12 = "XiaoMi ID";
                this.res13 = "Mot de passe d'application Yahoo!";
                res14 = "L'API Live Connect comporte plusieurs limites à la synchronisation. Pour plus d'informations, veuillez cliquer sur le lien suivant : \nhttp://www.mailsuite.example/support.php?path=Outlook.com%20%28Hotmail%29";
                res15 = "Auto-détection de l'URL réalisée avec succès. Après avoir cliqué sur Appliquer et Quitter, ECO commencera la synchronisation. Pour synchroniser des éléments locaux avec le Cloud, veuillez suivre les étapes suivantes : \n\n1. Cliquez sur Naviguer en local dans Actions CardDAV pour les contacts et dans Actions CalDAV pour les calendriers et les tâches. \n\n2. Sélectionnez le premier profil en haut à gauche (contacts ou calendrier par défaut) \n\n3. Sélectionnez les éléments dans la colonne du milieu pour les téléverser dans le Cloud. Les raccourcis sont disponibles : Ctrl+A pour tout sélectionner ou Ctrl+G pour sélectionner les éléments en gris (ceux qui n'ont pas encore été synchronisés). \n\n4. Cliquez sur le bouton O2C copie Outlook vers le Cloud et choisissez un profil de destination pour commencer le téléversement.";
                res16 = "notification push pour Gmail";
                res17 = "notification push pour Google Agenda";
                res18 = "Entrez votre adresse Gmail";
                res19 = "Cliquez sur TESTER";
                res20 = "Cliquez sur Appliquer";
            }
            else if (ThisAddIn.LANGID == "KR")
            {
                // KR branch: sets the common captions, res01 to res09, res11 to res20, res12d and
                // res13d. It does not assign res21 or res22. SaveButton and QuitButton receive the
                // same text as in EN_US.
                this.Text = "계정";
                this.grpAcct.Text = "계정 설정";
                this.serverLabel.Text = "호스트명 (CardDAV/CalDAV) or webcal:// URL";
                this.accountLabel.Text = "이메일 주소 or 유저명";
                res12d = this.accountLabel.Text;

                this.Password.Text = "패스워드";
                res13d = this.Password.Text;
                this.eEnabled.Text = "활성화";
                this.TEST.Text = "TEST";
                this.SaveButton.Text = "Apply";
                this.QuitButton.Text = "Quit";

                this.grpOption.Text = "동기화 옵션";
                this.NoAlarm.Text = "알람 끄기";
                this.cardFolderLabel.Text = "기본 CardDAV 연락처 폴더";
                this.calFolderLabel.Text = "기본 CalDAV 일정 폴더";
                this.taskFolderLabel.Text = "기본 CalDAV 할일 폴더";
                this.ReadOnlyAcct.Text = "Read Only (글라우드에서 아웃룩으로만 동기화)";
                res01 = "프로필";
                res02 = "이 프로필 당사자가 아니라면 Read Only와 알람 끄기 옵션에 체크하기를 권장합니다.";
                this.adrUrlLabel.Text = "연락처 URL (TEST를 누르면 자동으로 입력됩니다.)";
                this.calUrlLabel.Text = "일정 URL";
                this.taskUrlLabel.Text = "할일 URL";
                res03 = "이 폴더는 사용 할 수 없습니다, ContactItem 종류의 폴더를 선택하십시오.";
                res04 = "이 폴더는 사용 할 수 없습니다, AppointmentItem 종류의 폴더를 선택하십시오.";
                res05 = "이 폴더는 사용 할 수 없습니다, TaskItem 종류의 폴더를 선택하십시오.";
                res06 = "{0}는(은) 다른 프로필에서 사용중입니다, 다른 이름을 선택해 주십시오.";
                this.NoBDAY.Text = "생일 알람 끄기";
                res07 = "자동 찾기 실패.";
                res08 = "지메일 인증 미니창에서 허가 코드를 찾을수 없습니다.";
                res09 = "지메일 이메일 주소를 계정 입력 박스에 입력하십시오.";
                res11 = "webcal URL에서 VEVENT를 찾을수 없습니다.";
                this.DelButton.Text = "리셋";

                this.SetCategory.Text = "카테고리 설정";
                this.res12 = "XiaoMi ID";
                this.res13 = "App-specific 패스워드";
                res14 = "The Live Connect API는 동기화에 여러가지 제한이 있습니다. 더 자세한 정보는 아래 링크를 참조하십시오. http://www.mailsuite.example/support.php?path=Outlook.com%20%28Hotmail%29";
                res15 = "모든 자료가 입력되었습니다. Apply를 누른 후 창을 나가면 동기화를 시작합니다.";
                res16 = "Gmail 알림";
                res17 = "구글 캘린더 알림";
                res18 = "Gmail 계정을 입력하십시오.";
                res19 = "TEST 버튼을 클릭하십시오.";
                res20 = "Apply 버튼을 클릭하십시오.";
            }
            else if (ThisAddIn.LANGID == "ES")
            {
                // ES branch: sets the common captions, res01 to res09, res11 to res17, res12d and
                // res13d. It does not assign res18 to res22.
                this.Text = "Cuenta";
                this.grpAcct.Text = "Configuración de cuenta";
                this.serverLabel.Text = "Nombre de Host (CardDAV/CalDAV) o webcal:// URL";
                this.accountLabel.Text = "Dirección completa de correo electrónico o Nombre de usuario";
                res12d = this.accountLabel.Text;

                this.Password.Text = "Contraseña";
                res13d = this.Password.Text;
                this.eEnabled.Text = "Activado";
                this.TEST.Text = "TEST";
                this.SaveButton.Text = "Aplicar";
                this.QuitButton.Text = "Salir";

                this.grpOption.Text = "Opciones de sincronización";
                this.NoAlarm.Text = "Desactivar alertas";
                this.cardFolderLabel.Text = "Nombre de carpeta de contactos CardDAV por defecto";
                this.calFolderLabel.Text = "Nombre de carpeta de calendarios CalDAV por defecto";
                this.taskFolderLabel.Text = "Nombre de carpeta de tareas CalDAV por defecto";
                this.ReadOnlyAcct.Text = "Sólo lectura (Sincronización unidireccional de la nube a Outlook)";
                res01 = "Perfiles";
                res02 = "En caso de que no sea el titular de un perfil, se recomienda poner una marca en las opciones 'Sólo lectura' y 'Desactivar alertas' (o 'Desactivar cumpleaños'). La razón detrás de esto es evitar escuchar alertas innecesarias mientras se visualiza el perfil que no le pertenece. Por otro lado, si insiste en mantenerlas desmarcadas, usted es capaz de editar las citas o tareas que pertenecen a otra persona. El resultado final hará que los eventos originales en el servidor CalDAV pierdan los ajustes de la alarma, y el propietario no escuchará las alertas de los eventos cuando se supone que debe. Por favor, entienda esto.";
                this.adrUrlLabel.Text = "URL de la Libreta de direcciones (haga clic en TEST para detectar automáticamente)";
                this.calUrlLabel.Text = "URL de Calendarios";
                this.taskUrlLabel.Text = "URL de Tareas";
                res03 = "Lo sentimos, no se puede utilizar esta carpeta, el tipo de carpeta requerida es ContactItem";
                res04 = "Lo sentimos, no se puede utilizar esta carpeta, el tipo de carpeta requerida es AppointmentItem";
                res05 = "Lo sentimos, no se puede utilizar esta carpeta, el tipo de carpeta requerida es TaskItem";
                res06 = "Error, {0} se utiliza en otro perfil. Por favor, elija otro.";
                this.NoBDAY.Text = "Desactivar cumpleaños";
                res07 = "Falló la detección automática";
                res08 = "No ha sido posible detectar el código de autorización dado por el mini-navegador de autenticación de Gmail";
                res09 = "Tiene que introducir su dirección completa de correo electrónico de Gmail en la casilla de edición de Cuenta";
                res11 = "No ha sido posible encontrar ningun VEVENT en la URL de webcal";
                this.DelButton.Text = "Reajustar";

                this.SetCategory.Text = "Establecer categoría";
                this.res12 = "XiaoMi ID";
                this.res13 = "Yahoo App Contraseña";
                res14 = "La API de Live Connect tiene varias limitaciones a la sincronización. Para más información, por favor lee el siguiente enlace:\nhttp://www.mailsuite.example/support.php?path=Outlook.com%20%28Hotmail%29";
                res15 = "La detección automática de URL se ha realizado con éxito. Después de hacer clic en Aplicar y Salir, ECO iniciará la sincronización. Para sincronizar los existentes elementos de Outlook locales a la Nube, por favor procede con los siguientes pasos:  \n\n1. Haz clic en Examinar locales encima de las acciones CardDAV para contactos y acciones CalDAV para calendarios y tareas. \n\n2. Selecciona el primer perfil en la parte superior izquierda (contactos o calendarios predeterminados) \n\n3. Selecciona los elementos en la columna del medio para subir a la Nube. Claves de acceso directo disponibles: Ctrl+A para seleccionar todo o Ctrl+G para seleccionar los elementos de color gris que aún no han sido sincronizados. \n\n4. Haz clic en el botón O2C Outlook to Cloud Copy y selecciona un perfil de destino Nube para iniciar la carga.";
                res16 = "Gmail push notification";
                res17 = "Google Calendar push notification";
            }
            else if (ThisAddIn.LANGID == "TH")
            {
                // TH branch: sets the common captions, res01 to res09, res11 to res17, res12d and
                // res13d. It does not assign res18 to res22.
                this.Text = "บัญชี";
                this.grpAcct.Text = "ตั้งค่าบัญชี";
                this.serverLabel.Text = "ชื่อโฮสต์ (CardDAV/CalDAV) หรือ webcal:// URL";
                // This accountLabel caption begins with a space. res12d later copies it unchanged,
                // leading space included.
                this.accountLabel.Text = " ที่อยู่อีเมล์ที่สมบูรณ์หรือชื่อผู้ใช้";
                this.Password.Text = "หัสผ่าน";
                this.eEnabled.Text = "เปิดใช้งาน";
                this.TEST.Text = "ทดสอบ";
                this.SaveButton.Text = "ตกลงใช้";
                this.QuitButton.Text = "ยกเลิก";

                this.grpOption.Text = "ตัวเลือกการซิงค์";
                this.NoAlarm.Text = "แจ้งเตือนการยกเลิก";
                this.cardFolderLabel.Text = "ชื่อโฟลเดอร์ตั้งต้นที่ติดต่อ CardDAV";
                this.calFolderLabel.Text = "ชื่อโฟลเดอร์ตั้งต้นปฏิทิน CalDAV";
                this.taskFolderLabel.Text = "ชื่อโฟลเดอร์ตั้งต้นภารกิจ CalDAV";
                this.ReadOnlyAcct.Text = "อ่านอย่างเดียว (ซิงค์ด้านเดียวจาก cloud ไปยัง Outlook)";
                res01 = "โปรฟาย";
                res02 = "ในกรณีที่ท่านไม่ใช่เจ้าของโปรฟาย แนะนำให้ท่านทำ เครื่องหมายเลือกทั้ง 'อ่านอย่างเดียว' และ 'ยกเลิกการแจ้งเตือน' (หรือ 'ยกเลิก วันเกิด') เพื่อเป็นการหลีกเลี่ยงการแจ้งเตือนที่ไม่จำเป็นในขณะอ่านโปรฟายที่ ไม่ใช่ของท่าน หากท่านไม่ได้ทำเครื่องหมายเลือกดังกล่าว ท่านจะสามารถเข้าไป แก้ไขกำหนดการหรืองานของเจ้าของโปรฟายนั้นๆได้ ซึ่งจะส่งผลให้ค่าที่จัดตั้ง ไว้เริ่มแรกไม่แจ้งเตือน และเข้าของที่แท้จริงจะไม่ได้รับการแจ้งเตือนเมื่อเวลา อันควร ทางเราหวังว่าท่านจะเข้าใจในประเด็นดังกล่าว";
                this.adrUrlLabel.Text = "สมุดที่อยู่ URL (กดเลือก “ทดลอง” เพื่อสืบค้น อัตโนมัติ)";
                this.calUrlLabel.Text = "ปฏิทิน URL";
                this.taskUrlLabel.Text = "งาน URL";
                res03 = "ขออภัย โฟลเดอร์นี้ไม่สามารถใช้งานได้ ต้องเป็น โฟลเดอร์ประเภท ContactItem เท่านั้น";
                res04 = "ขออภัย โฟลเดอร์นี้ไม่สามารถใช้งานได้ ต้องเป็น โฟลเดอร์ประเภท AppointmentItem เท่านั้น";
                res05 = "ขออภัย โฟลเดอร์นี้ไม่สามารถใช้งานได้ ต้องเป็น โฟลเดอร์ประเภท TaskItem เท่านั้น";
                res06 = "เกิดข้อผิดพลาด, {0} ถูกใช้ในโปรฟายอื่น โปรดเรื่อง อันอื่น";
                this.NoBDAY.Text = "ยกเลิกวันเกิด";
                res07 = "การค้นหาอัตโนมัติล้มเหลว";
                res08 = " ไม่สามารถสืบค้น authorization code จากทาง Gmail authentication มินิเบราเซอร์ ได้";
                res09 = "ท่านต้องใส่ที่อยู่อีเมล์ Gmail ที่สมบูรณ์ลงใน กล่องแก้ไขบัญชี";
                res11 = "ไม่สามารถค้นเจอ VEVENT ใน webcal URL";
                this.DelButton.Text = "รีเซท";


                this.SetCategory.Text = "เลือกประเภท";
                this.res12 = "XiaoMi ID";
                this.res13 = "รหัสผ่าน Yahoo แอพ";
                this.res12d = this.accountLabel.Text;
                this.res13d = this.Password.Text;
                res14 = "การเชื่อมต่อ Live API มีข้อจำกัดหลายด้านระหว่างขั้นตอนการซิงค์ สำหรับข้อมูลเพิ่มเติม โปรดดูข้อมูลด้านล่าง";
                res15 = "การค้นหา URL อัตโนมัติสำเร็จ หลังจากกด ตกลงใช้ ตามด้วย ยกเลิก ECO จะเริ่มทำการซิงค์ สำหรับการซิงค์ ไอเท็ม Outlook เดิมลงบนคลาวด์ กรุณาทำตามขั้นตอนต่อไปนี้\n\n1. กดเบราซ์ด้านบนคำสั่ง CardDAV สำหรับที่ติดต่อ และคำสั่ง CalDAV สำหรับปฏิทินและงาน\n\n2. เลือกโปรฟายแรกด้านซ้านบน (ที่ติดต่อดั้งเดิมและปฏิทิน)\n\n3. เลือกไอเท็มในคอลัมน์กลางเพื่ออัพโหลดขึ้นคลาวด์ สามารถใช้ปุ่มคำสั่งลัด Ctrl+A เพื่อทำการเลือกทั้งหมด หรือ Ctrl+G เพื่อทำการเลือกไอเท็มสีเทาที่ยังไม่ได้ทำการซิงค์\n\n4. เลือกปุ่มก๊อปปี้ O2C Outlook ไปยังคลาวด์ และเลือกโปรฟายคลาวด์เป้าหมายเพื่อทำการอัพโหลด";
                res16 = "แจ้งเตือน Gmail";
                res17 = "แจ้งเตือนปฏิทินกูเกิ้ล";
            }
            else if (ThisAddIn.LANGID == "VN")
            {
                // VN branch: sets the common captions, res01 to res09, res11 to res13, res12d,
                // res13d, res16 and res17. It does not assign res14, res15 or res18 to res22.
                this.Text = "tài khoản";
                this.grpAcct.Text = "thiết lập tài khoản";
                this.serverLabel.Text = "tên máy chủ hoặc địa chỉ IP (CardDAV/CalDAV) hoặc webcal";
                this.accountLabel.Text = "Tên tài khoản (địa chỉ email đầy đủ)";
                res12d = this.accountLabel.Text;

                this.Password.Text = "mật mã";
                res13d = this.Password.Text;
                this.eEnabled.Text = "kích hoạt";
                this.TEST.Text = "kiểm tra kết nối";
                this.SaveButton.Text = "lưu trữ";
                this.QuitButton.Text = "thôi xuất";

                this.grpOption.Text = "tuỳ chọn đồng bộ hoá";
                this.cardFolderLabel.Text = "CardDAV tên thư mục danh bạ mặc định";
                this.calFolderLabel.Text = "CalDAV tên thư mục lịch mặc định";
                this.taskFolderLabel.Text = "CalDAV tên thư mục công việc mặc định";
                this.NoAlarm.Text = "đóng tất cả các nhặc nhở";
                this.ReadOnlyAcct.Text = "Chỉ đọc (Một cách đồng bộ từ cloud đến Outlook)";
                res01 = "hồ sơ";
                res02 = "Trong trường hợp bạn không phải là chủ sở hữu của một hồ sơ cá nhân, chúng tôi khuyến cáo khi bạn đánh dấu vào nút 'Chỉ đọc và Vô hiệu hoá thông báo' (hoặc 'Vô hiệu hoá sinh nhật'). Điều đó có thểgiúp bạn tránh nghe thấy các thông báo không cần thiết trong khi xem hồ sơ không thuộc về bạn. Tuy nhiên nếu bạn quên khôi phục cài đặt gốc, Kết quả cuối cùng sẽ gây ra các sự kiện gốc trên máy chủ CalDAV mất các cài đặt thông báo, và các chủ sở hữu sẽ không nghe thấy thông báo sự kiện khi họ có.";
                this.adrUrlLabel.Text = "Adressbook URL (nhấn TEST để tự động dò tìm)";
                this.calUrlLabel.Text = "Calendar URL (nhấn TEST để tự động dò tìm)";
                this.taskUrlLabel.Text = "Task URL (nhấn TEST để tự động dò tìm)";
                res03 = "Xin lỗi, thư mục này không thể được sử dụng, yêu cầu thư mục loại là ContactItem";
                res04 = "Xin lỗi, thư mục này không thể được sử dụng, yêu cầu thư mục loại là AppoinmentItem";
                res05 = "Xin lỗi, thư mục này không thể được sử dụng, yêu cầu thư mục loại là TaskItem";
                res06 = "Lỗi, {0} được sử dụng trong các cấu hình khác, xin vui lòng chọn một cái khác.";
                this.NoBDAY.Text = "vô hiệu quá sinh nhật";
                res07 = "Tự động phát hiện thất bại";
                res08 = "Không thể để phát hiện mã ủy quyền bởi trình duyệt xác thực Gmail mini";
                res09 = "Bạn phải nhập địa chỉ Gmail đầy đủ để tiếp tục";
                res11 = "Không thể tìm thấy bất kỳ VEVENT trong webcal URL ";
                this.DelButton.Text = "thiết lập lại";

                this.SetCategory.Text = "thiết lập thể loại";
                this.res12 = "XiaoMi ID";
                this.res13 = "Yahoo App mật mã";
                res16 = "Gmail push notification";
                res17 = "Google Calendar push notification";
            }
            else if (ThisAddIn.LANGID == "TR")
            {
                // TR branch: sets the common captions, res01 to res09, res11 to res13, res12d,
                // res13d, res16 and res17. It skips the same fields as VN.
                this.Text = "hesap";
                this.grpAcct.Text = "hesap ayarlari";
                this.serverLabel.Text = "Hostname (CardDAV/CalDAV) or webcal:// URL";
                this.accountLabel.Text = "email adresi veya kullanici adi";
                this.Password.Text = "sifre";
                this.eEnabled.Text = "etkin";
                this.TEST.Text = "dene";
                this.SaveButton.Text = "uygula";
                this.QuitButton.Text = "cik";

                this.grpOption.Text = "eslestirme secenekleri";
                this.NoAlarm.Text = "uyarilari devre disi birak";
                this.cardFolderLabel.Text = "varsayilan CardDAV iletisim dosya adi";
                this.calFolderLabel.Text = "varsayilan CalDAV takvim dosya adi";
                this.taskFolderLabel.Text = "varsayilan CalDAV gorev dosya adi";
                this.ReadOnlyAcct.Text = "sadece oku (outlook'tan Cloud'a tek yonlu eslestirme)";
                res01 = "Profiller";
                res02 = "eger bir profiliniz yoksa,tavsiye edilen 'uyarilari engelle' (veya 'dogum tarihlerini engelle') ve 'sadece oku' seceneklerine kontol edildi isareti koymaniz. bunun arkasindaki neden size ait olmayan profilleri incelerken gereksiz uyarilari duymayi engellemek. baska bir deyisle, eger onlari kontrol edilmemis olarak tutmak istiyorsaniz, baskalarina ait olan gorevleri ve randevulari ayarlayabilirsiniz.son sonuc caldav sunucu uzerindeki orjinal olaylar uyari ayarlarini kaybetmeye sebep olacak, ve sahip olan kisi olay uyarilarini gerekli oldugunda duyamayacak. lutfen bu davranisi anlayin.";
                this.adrUrlLabel.Text = "Adres defteri URL (otomatik tanimlama icin dene'ye tiklatyin)";
                this.calUrlLabel.Text = "takvim URL";
                this.taskUrlLabel.Text = "gorevler URL";
                res03 = "uzgunum, bu dosya kullanilamaz, iletisim maddeleri gerekli dosya tipi";
                res04 = "uzgunum, bu dosya kullanilamaz, randevu maddeleri gerekli doya tipi";
                res05 = "uzgunum, bu dosya kullanilamaz, gorev maddeleri gerekli dosya tipi";
                res06 = "hata, {0} baska bir profilde kullanildi, lutfen baska bir tane secin.";
                this.NoBDAY.Text = "dogum tarihlerini engelle";
                res07 = "otomatic bulus basarisiz.";
                res08 = "gmail kimlik dogrulaama mini tarayicisi tarafindan verilen yetki kodu belirleme engellendi";
                res09 = "hesap duzenleme kutusu icindeki gmail adresinizi yeniden girmek zorundasiniz";
                res11 = "webcal URL icinde herhangi bir VEVENT bulmayi engelle";
                this.DelButton.Text = "yeniden baslat";

                this.SetCategory.Text = "kategorileri ayarla";
                this.res12 = "XiaoMiID";
                this.res13 = "Yahoo App sifre";
                this.res12d = this.accountLabel.Text;
                this.res13d = this.Password.Text;
                res16 = "Gmail push notification";
                res17 = "Google Calendar push notification";
            }
            else if (ThisAddIn.LANGID == "IT")
            {
                // IT branch: sets the common captions, res01 to res09, res11 to res13, res12d,
                // res13d, res16 and res17. It copies the labels immediately after their captions.
                // Like VN and TR, it leaves res14, res15 and res18 to res22 untouched.
                this.Text = "Account";
                this.grpAcct.Text = "Impostazioni account";
                this.serverLabel.Text = "Hostname (CardDAV/CalDAV) o webcal:// URL";
                this.accountLabel.Text = "Indirizzo E-mail o Username";
                res12d = this.accountLabel.Text;

                this.Password.Text = "Password";
                res13d = this.Password.Text;
                this.eEnabled.Text = "Abilitato";
                this.TEST.Text = "PROVA";
                this.SaveButton.Text = "Applica";
                this.QuitButton.Text = "Esci";

                this.grpOption.Text = "Opzioni Sincronizzazione";
                this.NoAlarm.Text = "Disabilita allarmi";
                this.cardFolderLabel.Text = "Default CardDAV nome cartella contatti";
                this.calFolderLabel.Text = "Default CalDAV nome cartella agende";
                this.taskFolderLabel.Text = "Default CalDAV nome cartella impegni";
                this.ReadOnlyAcct.Text = "Da leggere (Sincronizzazione unilaterale da cloud a Outlook)";
                res01 = "Profili";
                res02 = "Nel caso in cui tu non fossi il proprietario del profilo, è raccomandato l'inserimento di segni di spunta su entrambe le opzioni \"Da leggere\" e \"Disabilita allarmi\" (o \"Disabilita compleanni\"). Questo per evitare il superfluo ascolto di allarmi mentre visioni un profilo che non è il tuo. D'altro canto, se continui a non verificarli, potrai creare appuntamenti o impegni che saranno registrati sul profilo di qualcun altro. Inoltre, gli eventi originali nel server caldav perderanno le impostazioni d'allarme e il proprietario del profilo non sarà in grado di ascoltare gli allarmi in quanto non piu' abilitati. E' pregato di comprendere questo comportamento del programma.";
                this.adrUrlLabel.Text = "URL rubrica (clicca PROVA per una rilevazione automatica)";
                this.calUrlLabel.Text = "URL Agenda";
                this.taskUrlLabel.Text = "URL impegno";
                res03 = "Siamo spiacenti, questa cartella non può essere tuilizzata, il tipo di cartella richiesta è ContactItem";
                res04 = "Siamo spiacenti, questa cartella non può essere utilizzata, il tipo di cartella richiesta è AppointmentItem";
                res05 = "Siamo spiacenti, questa cartella non può essere utilizzata, il tipo di cartella richiesta è TaskItem";
                res06 = "Erroro, {0} è utilizzato in un altro profilo, sei pregato di selezionarne un altro";
                this.NoBDAY.Text = "Disabilita compleanni";
                res07 = "Ricerca automatica fallita.";
                res08 = "Impossibile rilevare il codice di autorizzazione dato dal mini-browser di autentificazione Gmail";
                res09 = "Devi inserire il tuo indirizzo e-mail Gmail nel campo di configurazione dell'Account";
                res11 = "Disabilita per trovare qualsiasi VEVENT in webcal URL";
                this.DelButton.Text = "Riavvia";

                this.SetCategory.Text = "Imposta categoria";
                this.res12 = "XiaoMi ID";
                this.res13 = "Yahoo App password";
                res16 = "Gmail push notification";
                res17 = "Google Calendar push notification";
            }

            // Runs after the chain, so it picks up the res16 assigned by whichever branch matched.
            // For example, with LANGID "FR" the caption becomes the FR text, and with an unmatched
            // LANGID it becomes whatever res16 held before. The assignment also applies while
            // PushMail is hidden, so the caption is already correct if it is shown later.
            PushMail.Text = res16;
            // The second browse buttons (calendar, tasks, contacts) are hidden on every load, whatever
            // the language. Nothing in this handler shows them again.
            CalendarBrowseButton.Visible = false;
            TaskBrowseButton.Visible = false;
            ContactBrowseButton.Visible = false;

            // The block runs only when ThisAddIn.bAnyEnabled is false and ThisAddIn.defaultGmail
            // differs from the empty string. If either condition fails, no profile is preselected,
            // Account_LoadID is not called and tTimer is left untouched, so the form stays with
            // its controls locked.
            if (ThisAddIn.bAnyEnabled == false && ThisAddIn.defaultGmail != "")
            {
                // The Gmail profile's item is taken by its index, so profileList must hold it, or
                // the indexer throws ArgumentOutOfRangeException. Focus and selection are set before
                // loading, so the list highlights the profile that is loaded next.
                profileList.Items[ThisAddIn.gmailprofileno].Focused = true;
                profileList.Items[ThisAddIn.gmailprofileno].Selected = true;
                // Loads the Gmail profile before the timer starts, so the first tutorial tick runs
                // against that profile rather than an empty form.
                Account_LoadID(ThisAddIn.gmailprofileno, false);
                // The Interval of a Windows Forms timer is in milliseconds, so 2000 makes
                // TutorialTimer fire about every two seconds. The interval is set before Enabled,
                // so the first tick already uses this value.
                tTimer.Interval = 2000;
                // += adds TutorialTimer to the Tick handlers rather than replacing them. The timer
                // raises Tick on the UI thread, so TutorialTimer can touch the form's controls
                // directly. Each run of this line adds one more subscription.
                tTimer.Tick += new EventHandler(TutorialTimer);
                // Enabled = true starts the timer last, after the interval and handler are in
                // place. No Tick can arrive before Account_LoadID has returned, because ticks are
                // delivered on this same UI thread once the handler finishes.
                tTimer.Enabled = true;
            }
        }
    }
}
