/*
 * Switches the add-in's visible texts to one of a fixed set of languages, chosen by a language
 * code. One method tests the code against fixed literals in a single if/else chain. The matching
 * branch records the code in LANGID, sets ribbon group captions, button captions and screen tips,
 * copies several of them onto the classic toolbar controls, and fills the res* string fields. Many
 * res* fields are composite format templates with numbered placeholders, so translations may move
 * a placeholder but must keep its number. A HideLogoButtons setting forces the Traditional Chinese
 * branch and swaps in repName-based branding. When asked to, the method ends by calling
 * UTL_save_user_file.
 */
using System;
using System.ComponentModel;
using System.Drawing; 
using System.Windows.Forms;
using AddinExpress.MSO;
using Microsoft.Office.Interop.Outlook;
using Microsoft.Win32;

using System.Security.Cryptography;



using System.Runtime;
using Newtonsoft.Json;
using System.Xml.Serialization;
using System.Xml.Schema;

using System.Linq;
using System.Xml.XPath;


namespace ZalraZo
{
    public partial class AddinModule : ADXAddinModule
    {

        /// <summary>
        /// Applies the language named by lid to this module's captions, screen tips, toolbar texts
        /// and res* fields, then saves if savefile is true. lid is tested with ==, which for C#
        /// strings is an ordinal, case-sensitive comparison, so "en_us" or "EN-US" match no branch.
        /// A null lid also matches nothing, and == does not throw on null. When nothing matches,
        /// LANGID and all texts keep their previous values and no save happens. Only one branch can
        /// run per call, so a field that branch leaves unassigned keeps the text from the last
        /// language applied.
        /// </summary>
        public void SUPP_change_language(string lid, bool savefile)
        {
            // This test runs before any language comparison, so it overrides the caller's choice.
            // With HideLogoButtons true, a call with lid "EN_US" still takes the ZH_TW branch,
            // LANGID becomes "ZH_TW", and that code is what the save at the end of the branch
            // sees. Because of this rewrite, the repName rebranding block exists only inside the
            // ZH_TW branch; no other language has a rebranded variant.
            if (HideLogoButtons == true)
            {
                // Only the local parameter is reassigned. A caller's variable passed as lid keeps
                // its original text, because the string reference is passed by value.
                lid = "ZH_TW";
            }

            // Traditional Chinese. The branch first assigns the standard texts and then, in its
            // own HideLogoButtons block near the end, overwrites a subset with repName wording.
            // This is also the only branch that can run while HideLogoButtons is true, so the
            // final repName assignment after the chain always follows this branch.
            if (lid == "ZH_TW")
            {
                // LANGID takes lid after the HideLogoButtons rewrite, so it holds "ZH_TW" whenever
                // that flag is on. It is set first, well before the save call at the end of the
                // branch, so the save sees the new code.
                LANGID = lid;
                // barInterval is the toolbar counterpart of the ribbon's intervalSelector, and
                // both get the same text. Every branch sets the pair to matching strings, so the
                // two interfaces label the interval alike.
                this.barInterval.Caption = "同步間隔";
                this.intervalSelector.Caption = "同步間隔";

                // res001 and res002 carry no placeholders. If any res* text is ever passed to
                // String.Format, a literal brace added to it must be doubled ({{ or }}), or
                // formatting throws a FormatException.
                this.res001 = "尚未設定帳戶";
                this.res002 = "尚未完成帳戶設定或使用者設定檔已被停用";

                // res003 and res006 are the in-progress texts for the contact and calendar passes.
                // res004 and res005 are single fixed strings with no placeholders.
                this.res003 = "CardDAV 同步進行中";
                this.res004 = "網際網路連線已中斷";
                this.res005 = "同步";
                this.res006 = "CalDAV 同步正在進行中 ";

                // res1 and res12 are yes/no questions about overwriting local items that share a
                // UID. res1 covers contacts and res12 covers calendar and task items. Neither
                // contains a placeholder.
                this.res1 = "覆蓋本地具有相同 UID(唯一的識別項) 的連絡人項目?";
                this.res5 = "選項";
                // res7 is a three-count template in the order added, overwritten, skipped.
                // Formatting it with the arguments 3, 1, 0 puts 3 after the first label, 1 after
                // the second and 0 after the third. The \n escapes put each count on its own line.
                // res11, res13 and res14 use the same argument order, so one set of counts fits
                // all four templates.
                this.res7 = "成功\n新增: {0} 連絡人\n覆蓋: {1} 連絡人\n跳過: {2} 連絡人";
                // res9 holds this language's web link. Under HideLogoButtons the nested block
                // below replaces it with a different link.
                this.res9 = "https://www.evo-mailserver.com.tw/";
                this.res11 = "成功\n新增: {0} 行事曆及工作\n覆蓋: {1} 行事曆及工作\n跳過: {2} 行事曆及工作";
                this.res12 = "覆蓋本地具有相同 UID(唯一的識別項) 的行事曆與工作項目?";
                // res13 and res14 are the failure counterparts of res7 and res11. Only the leading
                // word differs, so callers can pick success or failure and pass the same three
                // counts.
                this.res13 = "失敗\n新增: {0} 連絡人\n覆蓋: {1} 連絡人\n跳過: {2} 連絡人";
                this.res14 = "失敗\n新增: {0} 行事曆及工作\n覆蓋: {1} 行事曆及工作\n跳過: {2} 行事曆及工作";

                // res15 is the trial-expired text with a fixed product name. Under HideLogoButtons
                // it is rebuilt below from repName, so the two versions must be kept in step by
                // hand when the wording changes.
                this.res15 = "FenvoNo for Outlook\n您的試用期已滿, 請購買正式授權以繼續使用或解除安裝";
                this.res16 = "暫時關閉資料夾監視";
                this.res17 = "重新啟動資料夾監視";
                // res18 takes two arguments: {0} sits where the profile is named and {1} where the
                // error text goes. String.Format places arguments by index, not by position in the
                // text, so several translations below put {1} first without any change to the
                // arguments.
                this.res18 = "同步配置文件{0}时发生了未预期的错误 {1}, 同步已停止";
                // res19, res20 and res21 each take {0} and {1}. Here {1} follows the word for
                // profile with no space, so any separator has to come with the argument itself.
                this.res19 = "反映 {0} 設定檔{1}中的變更至雲端";
                this.res20 = "上傳 {0} 設定檔{1}中新增的項目至雲端";
                this.res21 = "反映 {0} 設定檔{1}中刪除的項目至雲端";
                // res22 has a single placeholder, {0}, for the connection target, placed at the
                // end of the sentence in this language.
                this.res22 = "將要建立連線至 {0}";
                this.res23 = "同步完成";

                // The ribbon group and button texts below are the Office ribbon controls. The
                // bar* members further down are the matching classic toolbar
                // buttons.
                this.grpAccount.Caption = "我的 EVO 帳戶";
                // btnAcctConf's caption and screen tip are set here. They are the source for
                // barAcctConf's caption and tooltip further down, so they must be assigned before
                // those copy lines run.
                this.btnAcctConf.Caption = "設定帳戶";
                this.btnAcctConf.ScreenTip = "設定 EVO 伺服器的主機名稱/帳戶與密碼以及同步選項";

                this.btnCardSync.Caption = "同步";
                this.chkAcctSyncContact.Caption = "包含連絡人";
                this.chkAcctSyncContact.ScreenTip = "啟用此選項後在同步時將會包含連絡人項目";
                this.chkAcctSyncCal.Caption = "包含行事曆與工作";
                this.chkAcctSyncCal.ScreenTip = "啟用此選項後在同步時將會包含行事曆與工作項目";

                // In this branch chkAcctSyncTask's caption reads as an advanced-options label. The
                // shown text comes from this assignment alone, whatever the member name suggests.
                this.chkAcctSyncTask.Caption = "進階選項";

                this.grpCardDav.Caption = "CardDAV 連絡人功能";
                this.btnCardExpl.Caption = "瀏覽伺服器";
                this.btnCardExpl.ScreenTip = "瀏覽伺服器端的 vCards, 您可以下載/刪除/變更它的原始碼";

                this.btnCardBrow.Caption = "瀏覽本地端";
                this.btnCardBrow.ScreenTip = "瀏覽 outlook 內的連絡人, 您可以將它們上傳至伺服器";

                this.btnCardDown.Caption = "下載全部";

                this.grpCalDav.Caption = "CalDAV 行事曆及工作功能";
                this.btnCalExpl.Caption = "瀏覽伺服器";
                this.btnCalBrow.Caption = "瀏覽本地端";
                this.btnCalDown.Caption = "下載全部";

                // The about group caption is a fixed prefix, a space and ecover. C# string
                // concatenation treats a null ecover as empty, so a null gives the prefix with a
                // trailing space rather than an exception.
                this.grpAbout.Caption = "關於 FenvoNo for Outlook " + this.ecover;
                this.btnAboutUrl.Caption = "tw.evdalin.com";

                // The remaining screen tips come after the about group here, yet still before the
                // toolbar copies. Only that relative order matters: each toolbar tooltip reads its
                // button's tip when its copy line runs.
                this.btnCardDown.ScreenTip = "從 CardDAV 伺服器下載所有的連絡人項目";

                this.btnCalExpl.ScreenTip = "瀏覽伺服器端的行事曆及工作, 您可以下載/刪除/變更它的原始碼";
                this.btnCalBrow.ScreenTip = "瀏覽 outlook 內的行事曆, 您可以將它們上傳至伺服器";
                this.btnCalDown.ScreenTip = "從 CalDAV 伺服器下載所有的行事曆及工作項目";

                // Each toolbar assignment copies the current string reference. C# strings are
                // immutable, so changing a button caption or tip later in this branch, or in the
                // rebranding block, does not reach the toolbar control.
                this.barAcctConf.Caption = this.btnAcctConf.Caption;
                this.barAcctConf.TooltipText = this.btnAcctConf.ScreenTip;
                this.barCardSync.Caption = this.btnCardSync.Caption;
                // The tooltip is read from barCardSync.Caption, which the line above has just set.
                // If the two lines were swapped, the tooltip would keep the previous language's
                // caption.
                this.barCardSync.TooltipText = this.barCardSync.Caption;
                // The toolbar explore buttons keep the protocol names as captions. The other
                // toolbar captions are short texts of their own rather than copies of the ribbon
                // captions.
                this.barCardExpl.Caption = "CardDAV";
                this.barCardExpl.TooltipText = this.btnCardExpl.ScreenTip;
                this.barCardBrow.Caption = "Outlook 連絡人" ;
                this.barCardBrow.TooltipText = this.btnCardBrow.ScreenTip;
                this.barCardDown.Caption = "下載全部連絡人";
                this.barCardDown.TooltipText = this.btnCardDown.ScreenTip;
                this.barCalExpl.Caption = "CalDAV";
                this.barCalExpl.TooltipText = this.btnCalExpl.ScreenTip;
                this.barCalBrow.Caption = "Outlook 行事曆";
                this.barCalBrow.TooltipText = this.btnCalBrow.ScreenTip;
                this.barCalDown.Caption = "下載全部行事曆";
                this.barCalDown.TooltipText = this.btnCalDown.ScreenTip;
                // res24 below starts with this caption, so barAboutUrl must be set before res24 is
                // built.
                this.barAboutUrl.Caption = "FenvoNo for Outlook"; 

                // res007 to res009 are the skip notices for contacts, calendar and tasks. No res*
                // field reads another here, so their position among the res* assignments is free.
                // The exception is res24, which reads barAboutUrl.
                this.res007 = "無需同步連絡人";
                this.res008 = "無需同步行事曆";
                this.res009 = "無需同步工作";
                // res24 is built from the barAboutUrl caption as it stands at this point, not when
                // the message is shown. A later change to the caption does not reach res24.
                this.res24 = this.barAboutUrl.Caption + " 同步出現異常狀況, 作業已中斷, 是否重新啟動同步執行緒?";

                // Every branch sets btnAboutUrl.Image to this same value, so switching language
                // never changes the about button's image.
                this.btnAboutUrl.Image = 5;
                // The ribbon tab caption is a short fixed text here. The rebranding block replaces
                // it with repName.
                this.adxRibbon.Caption = "EVO";

                // res25 and res26 format their date with the custom pattern yyyy-MM-dd: four-digit
                // year, two-digit month and two-digit day, with literal hyphens. Custom patterns
                // still use the formatting culture's calendar, so a culture with a different
                // calendar changes the year printed, not the layout.
                this.res25 = "免費 TRIAL, 於 {0:yyyy-MM-dd} 過期";
                this.res26 = "試用版於 {0:yyyy-MM-dd} 過期, 點擊進行購買";
                // res27 to res29 and res33 to res35 are edition names without placeholders. In
                // this branch res29 and res35 hold the same text.
                this.res27 = "工作站版";
                this.res28 = "主管版";
                this.res29 = "團隊版";
                // res30 ends in a colon and a space, so any text placed right after it reads as a
                // label followed by its value.
                this.res30 = "授權狀況: ";
                this.res31 = "請驗證啟動序號是否正確";
                // res32 names the license file literally, in Latin letters, inside the translated
                // sentence.
                this.res32 = "License.dat 破損或無效的授權";
                this.res33 = "Gsync";
                this.res34 = "雲同步版";
                this.res35 = "團隊版";
                this.res36 = "正在查詢 CTAG";
                this.res37 = "正在更新 Gmail access token";
                // res38 is the Gmail re-authorization notice. The rebranding block below rebuilds
                // it with repName in the middle of the sentence.
                this.res38 = "無法更新 Gmail access token, 您需要至帳戶: Gmail profile 中重新按下測試並儲存以進行重新授權 ECO 存取您的 Gmail 的動作";
                // res39 uses \n to break the message into three lines. The rebranding block keeps
                // the same breaks while putting repName where the product is named.
                this.res39 = "初始化 Securty Manager for Outlook 失敗\n如果您未以系統管理者權限安裝 FenvoNo for Outlook, 就可能出現這個問題, 要解決它,\n請解除安裝 ECO 並且重新以系統管理者身份安裝 ECO (以 Administrator 執行 setup.exe).";
                // res40 holds the purchase link for this language. Under HideLogoButtons it is
                // replaced by the same link that res9 receives.
                this.res40 = "https://tw.evdalin.com/purchaseECO.php";
                this.res41 = "無法與 EVO licensing service 取得聯繫. 請關閉防火牆及防毒軟體後重新啟動 Outlook, 以利取得 ECO 使用授權";
                this.res42 = "請安裝 Microsoft .NET framework 4.0 或 4.5 完整版, 否則 FenvoNo for Outlook 無法正常運行.";

                // The nested block runs after every standard assignment of this branch, so its
                // values win for the fields it names. Fields it does not touch, such as res1 to
                // res14, keep the standard Traditional Chinese text.
                if (HideLogoButtons == true)
                {
                    this.res9 = "https://www.cyrerio.com.tw/";
                    // res15 is built from repName at this moment. A later change to repName does
                    // not reach res15 until the method runs again. If repName holds a short name,
                    // the result is that name, a line break and the fixed expiry sentence.
                    this.res15 = this.repName + "\n您的試用期已滿, 請購買正式授權以繼續使用或解除安裝";

                    // The rebranded account group caption drops the product prefix and keeps only
                    // the words for my account.
                    this.grpAccount.Caption = "我的帳戶";
                    // Only btnAcctConf's screen tip changes here. barAcctConf's tooltip was copied
                    // from the earlier tip above and is not assigned again in this block, so it
                    // keeps the text it copied.
                    this.btnAcctConf.ScreenTip = "設定伺服器的主機名稱/帳戶與密碼以及同步選項";

                    // Like the standard about caption, this joins the fixed prefix, repName, a
                    // space and ecover. Either value being null contributes an empty string.
                    this.grpAbout.Caption = "關於 " + this.repName + " " + this.ecover;
                    // This assigns the same text the standard part gave, so the about link caption
                    // stays unchanged under rebranding.
                    this.btnAboutUrl.Caption = "tw.evdalin.com";

                    // This rebranded res24 has no product-name prefix. It does not depend on the
                    // barAboutUrl caption the way the standard text does.
                    this.res24 = "同步出現異常狀況, 作業已中斷, 是否重新啟動同步執行緒?";
                    // The ribbon tab caption becomes repName. After the chain, the toolbar about
                    // caption is also set to repName, so both show the same name.
                    this.adxRibbon.Caption = this.repName;

                    // res38 is rebuilt by concatenating repName into the standard sentence, so the
                    // instructions keep their wording and only the product name changes.
                    this.res38 = "無法更新 Gmail access token, 您需要至帳戶: Gmail profile 中重新按下測試並儲存以進行重新授權 " + this.repName
                        + " 存取您的 Gmail 的動作";
                    // repName appears three times in res39. The \n breaks match the standard text,
                    // so the dialog layout is the same with either branding.
                    this.res39 = "初始化 Securty Manager for Outlook 失敗\n如果您未以系統管理者權限安裝 " +
                        this.repName + ", 就可能出現這個問題, 要解決它,\n請解除安裝 " + this.repName + " 並且重新以系統管理者身份安裝 "
                        + this.repName + " (以 Administrator 執行 setup.exe).";
                    // res40 receives the same link as res9 in this block, so both link fields
                    // point at one site under rebranding.
                    this.res40 = "https://www.cyrerio.com.tw/";
                    // res41 drops the product prefix before the licensing service and appends
                    // repName where the standard text names the product.
                    this.res41 = "無法與 licensing service 取得聯繫. 請關閉防火牆及防毒軟體後重新啟動 Outlook, 以利取得 " 
                        + this.repName + " 使用授權";
                    // res42 keeps the framework version text and only swaps the product name for
                    // repName.
                    this.res42 = "請安裝 Microsoft .NET framework 4.0 或 4.5 完整版, 否則 " + this.repName + " 無法正常運行.";
                }

                // The save is the last statement of the branch. It therefore runs after the
                // rebranding overrides and after LANGID is set, so anything it reads from this
                // instance already reflects the new language.
                if (savefile == true) UTL_save_user_file(this.profileNoForEnable);
            }
            else if (lid == "IN")
            {
                // Hindi. This branch orders its work differently from ZH_TW: check boxes and
                // buttons first, with each screen tip before its caption, then the res* fields
                // from res42 down to res001, and the toolbar copies last.
                this.LANGID = lid;

                // The advanced-options caption is the first text set in this branch. No other
                // assignment depends on it, so it could move anywhere before the save.
                this.chkAcctSyncTask.Caption = "उन्नत विकल्प";

                this.chkAcctSyncContact.ScreenTip = "जब हम इस सक्षम करें तो यह पृष्ठभूमि में एक ऑटो संपर्क सिंक आरंभ हो जाएगा";
                this.chkAcctSyncContact.Caption = "संपर्कों को सिंक";

                this.chkAcctSyncCal.ScreenTip = "जब हम इस सक्षम करें तो यह पृष्ठभूमि में एक ऑटो कैलेंडर सिंक आरंभ हो जाएगा";
                this.chkAcctSyncCal.Caption = "कैलेंडर सिंक और कार्य";

                this.btnCardSync.Caption = "सिंक्रनाइज़";

                // The CardDAV explore tip set here is read much later, when
                // barCardExpl.TooltipText is copied. Removing or moving this line below that copy
                // would leave the toolbar tooltip with the previous language's text.
                this.btnCardExpl.ScreenTip = "कार्डडीएवी सर्वर पर वीकार्ड का अन्वेषण,आप डाउनलोड कर सकते हैं,उस स्रोत कोड को हटा या अद्यतन कर सकते हैं";
                this.btnCardExpl.Caption = "सर्वर का अन्वेषण ";


                this.btnCardDown.ScreenTip = "कार्डडीएवी सर्वर से सभी संपर्क डाउनलोड करें ";
                this.btnCardDown.Caption = "सभी डाउनलोड करें";

                this.btnCardBrow.ScreenTip = "स्थानीय आउटलुक संपर्कों का ब्राउज़,आप उन्हें कार्डडीएवी सर्वर पर अपलोड कर सकते हैं ";
                this.btnCardBrow.Caption = "स्थानीय का ब्राउज़";

                this.btnCalExpl.ScreenTip = "सीएएलडीएवी सर्वर पर कैलेंडर और कार्य का अन्वेषण,आप डाउनलोड कर सकते हैं,उस स्रोत कोड को हटा या अद्यतन कर सकते हैं";
                this.btnCalExpl.Caption = "सर्वर का अन्वेषण";


                this.btnCalDown.ScreenTip = "सीएएलडीएवी सर्वर से सभी कैलेंडर और कार्य डाउनलोड करें ";
                this.btnCalDown.Caption="सभी डाउनलोड करें";

                this.btnCalBrow.ScreenTip = "स्थानीय आउटलुक कैलेंडर का ब्राउज़,आप उन्हें सीएएलडीएवी सर्वर पर अपलोड कर सकते हैं ";
                this.btnCalBrow.Caption="स्थानीय का ब्राउज़";

                this.btnAcctConf.ScreenTip = "ईवीओ सर्वर के मेजबाननाम,उपयोगकर्ता खाता,पासवर्ड को कॉन्फ़िगर करें और संपर्कों को सिंक करें ";
                this.btnAcctConf.Caption = "प्रोफाइल का कॉन्फ़िगर";


                // The about link caption is the only text of the about group not translated. It is
                // a host name string.
                this.btnAboutUrl.Caption = "in.evdalin.com";

                // This branch builds the about group caption without ecover, unlike ZH_TW, so the
                // version string is not shown in the group title for Hindi.
                this.grpAbout.Caption = "आउटलुक के ईवीओ सहयोगी के बारे में";

                this.grpCalDav.Caption = "कैलेंडर और कार्यों के सीएएलडीएवी कार्रवाई  ";

                this.grpCardDav.Caption = "संपर्कों के कार्डडीएवी कार्रवाई ";


                this.grpAccount.Caption = "सीएएलडीएवी और कार्डडीएवी के खातों के कार्रवाई ";

                this.intervalSelector.Caption = "अंतराल";

                this.barInterval.Caption = "अंतराल";

                // res9 is this branch's link. The HideLogoButtons replacement never applies to it,
                // because that flag forces the ZH_TW branch.
                this.res9 = "https://in.evdalin.com/";

                // res7 keeps the three placeholders in order {0}, {1}, {2}, with \n line breaks,
                // so the same count arguments as in other languages fill it correctly.
                this.res7 = "सफल\nजोड़ा: {0} संपर्क\nओवरराइट: {1} संपर्क\nनज़रअंदाज़: {2} संपर्क";


                this.res5 = "विकल्प";


                // The res* fields in this branch are assigned in descending order. None reads
                // another, so the order has no effect on the results.
                this.res42 = "कृप्या माइक्रोसॉफ्ट नेट फ्रेमवर्क 4.0 या 4.5 रा प्रोफाइल  इंस्टॉल करें,या ईवीओ सहयोगी आउटलुक के लिए काम नहीं करेगा";

                this.res41 = " ईवीओ लाइसेंस सेवा से संपर्क में विफल।, कृपया फ़ायरवॉल या एंटीवायरस सॉफ्टवेयर अक्षम करें और आउटलुक को पुनः आरंभ करें ताकि ईवीओ सहयोगी को मान्य करें और परीक्षण लाइसेंस करें";

                this.res40 = "http://www.evdalin.com/purchase.php";

                this.res39 = "आउटलुक के लिए सुरक्षा प्रबंधक प्रारंभ करने में विफल रहा है\nयदि आप प्रशासक के रूप में आउटलुक सेटअप प्रोग्राम के लिए EVO सहयोगी नहीं चला तो यह हो सकता है,इस समस्या को हल करने के लिए,\nकृप्या स्थापना रद्द करने या पुन: स्थापित करें व्यवस्थापक के रूप में (setup.exe प्रशासक के रूप में चलाएं)";

                this.res38 = "Gmail access token ताज़ा करने में असमर्थ,आप अपने जीमेल प्रोफ़ाइल में Outlook के लिए एवो सहयोगी के लिए उपयोग की अनुमति के लिए फिर से मान्य होगा। यह करने के लिए,जीमेल प्रोफ़ाइल पर जाएं,परीक्षण पर क्लिक करें,फिर से बचा(बचा)करें\n हाँ पर क्लिक करें या नहीं जीमेल प्रोफ़ाइल निष्क्रिय करने के लिए";

                this.res37 = "जीमेल पहुँच टोकन";

                this.res36 = "सीटीएजी के पता लगाना";

                this.res35 = "टीम संस्करण";

                this.res34 = "Cloud सिंक संस्करण";

                this.res33 = "गूगल सिंक संस्करण";

                this.res32 = "License.dat भ्रष्ट या अवैध लाइसेंस है";

                this.res31 = "कृप्या सक्रियण कोड की जाँच करें";

                this.res30 = "लाइसेंस स्थिति: ";

                this.res29 = "टीम संस्करण";

                this.res28 = "पर्यवेक्षक संस्करण";

                this.res27 = "कार्य केंद्र संस्करण";

                // res26 and res25 use the yyyy-MM-dd date pattern like most branches, so the date
                // layout does not change with the language here.
                this.res26 = "परीक्षण मोड़,समय समाप्त है {0:yyyy-MM-dd},खरीदने के लिए दबाएं" ;

                this.res25 = "मुफ्त परीक्षण,समय समाप्त है {0:yyyy-MM-dd}";

                this.res23 = "तुल्यकालन पूरा किया ...";

                this.res22 = "जोड़ रहा {0}";

                // res21, res20 and res19 each take {0} and {1}, with {1} directly after an English
                // word inside the Hindi text.
                this.res21 = "दर्शाती है {0} profile{1} हटाने" ;

                this.res20 = "अपलोड है {0} profile{1} जोड़ने" ;

                this.res19 = "दर्शाती है {0} profile{1} परिवर्तन" ;

                // res18 puts {1} before {0} in the text. Because formatting is by index, a call
                // that passes the profile as the first argument and the error as the second still
                // puts each in the right place.
                this.res18 = "अपवाद: {1} जो हुआ जब प्रोफ़ाइल सिंक्रनाइज़ किए जा रहा था।{0},विकलांग सिंक|" ;

                this.res17 = "फ़ोल्डर की निगरानी फिर से शुरू";

                this.res16 = "फ़ोल्डर की निगरानी की अक्षम ";

                this.res15 = "EVO सहयोगी आउटलुक के लिए\nपरीक्षण अवधि समाप्त हो गई,कृप्या लाइसेंस खरीद करें या ECO स्थापना रद्द करें";

                this.res14 = "अनुत्तीर्ण\nजोड़ा: {0} कैलेंडर/कार्य\nओवरराइट: {1} कैलेंडर/कार्य\nअवहेलना: {2} कैलेंडर/कार्य";

                this.res13 = "अनुत्तीर्ण\nजोड़ा: {0} संपर्क\nओवरराइट: {1}संपर्क\nअवहेलना: {2}संपर्क";

                this.res12 = "एक ही यूआईडी के साथ स्थानीय कैलेंडर आइटम अधिलेखित करें(अद्वितीय पहचानकर्ता।)?";

                this.res11 = "सफल\nजोड़ा: {0} कैलेंडर/कार्य\nओवरराइट: {1}कैलेंडर/कार्य\nअवहेलना: {2} कैलेंडर/कार्य";

                // res1 is the contact overwrite question and res12 above is the calendar one. Both
                // end with a question mark.
                this.res1 = "एक ही यूआईडी के साथ स्थानीय संपर्क आइटम अधिलेखित करें। (अद्वितीय पहचानकर्ता)?";

                this.res009 = "टास्क सिंक को छोड़ दिया";

                this.res008 = "नियुक्ति सिंक को छोड़ दिया";

                this.res007 = "संपर्क सिंक को छोड़ दिया";

                this.res006 = "तुल्यकालन सीएएलडीएवी ...";

                this.res005 = "तुल्यकालन";

                this.res004 = "इंटरनेट कनेक्शन उपलब्ध नहीं है ";

                this.res003 = "तुल्यकालन कार्डडीएवी ...";

                this.res002 = "खाता प्रोफ़ाइल या तो अक्षम है या अधूरा";

                this.res001 = "कोई खाता नहीं है परिभाषित किया गया है";

                // Image and ribbon caption come after the res* fields in this branch. Their
                // position is free because nothing in the branch reads them.
                this.btnAboutUrl.Image = 5;
                this.adxRibbon.Caption = "EVO";

                // barAboutUrl gets its caption right before res24 reads it. This keeps the
                // required order: caption first, then the message built from it.
                this.barAboutUrl.Caption="आउटलुक के लिए ईवीओ सहयोगी";
                // With the Hindi caption above, res24 becomes that caption, a colon, and the
                // restart question.
                this.res24 = this.barAboutUrl.Caption + ": अपवाद तुल्यकालन के दौरान हुई,सिंक को पुनः आरंभ?";
                // Each toolbar pair assigns the tooltip before the caption. Both read only button
                // values set earlier in the branch, so the order within a pair does not matter.
                this.barCalDown.TooltipText=this.btnCalDown.ScreenTip;
                this.barCalDown.Caption="डाउनलोड";

                this.barCalBrow.TooltipText=this.btnCalBrow.ScreenTip;
                this.barCalBrow.Caption="आउटलुक कैलेंडर";

                this.barCalExpl.TooltipText=this.btnCalExpl.ScreenTip;
                this.barCalExpl.Caption="सीएएलडीएवी";

                this.barCardDown.TooltipText=this.btnCardDown.ScreenTip;
                this.barCardDown.Caption="डाउनलोड";

                this.barCardBrow.TooltipText=this.btnCardBrow.ScreenTip;
                this.barCardBrow.Caption="आउटलुक संपर्क";

                this.barCardExpl.TooltipText=this.btnCardExpl.ScreenTip;
                this.barCardExpl.Caption="कार्डडीएवी";

                // Unlike ZH_TW, this tooltip reads btnCardSync.Caption directly rather than the
                // toolbar caption. Either order of these two lines gives the same result.
                this.barCardSync.TooltipText=this.btnCardSync.Caption;
                this.barCardSync.Caption=this.btnCardSync.Caption;

                this.barAcctConf.TooltipText=this.btnAcctConf.ScreenTip;
                this.barAcctConf.Caption=this.btnAcctConf.Caption;


                // Saves only when asked, after every text of this branch, including res24 and the
                // toolbar copies, has been assigned.
                if (savefile == true) UTL_save_user_file(this.profileNoForEnable);
            }
            else if (lid == "AR")
            {
                // Arabic. The layout matches the Hindi branch: buttons with tip before caption,
                // res* fields in descending order, then the toolbar about caption, res24 and the
                // copies.
                this.LANGID = lid;

                this.chkAcctSyncTask.Caption = "أختيارات متقدمة";

                // The check box tips describe what enabling the box does. Their captions follow
                // right after, and none of these feed any toolbar copy.
                this.chkAcctSyncContact.ScreenTip = "تفعيل هذا سوف يؤدي الى مزامنة جهات الاتصال تلقائيا";
                this.chkAcctSyncContact.Caption = "مزامنة جهات الاتصال";

                this.chkAcctSyncCal.ScreenTip = "تفعيل هذا سوف يؤدي الى مزامنة التقويم تلقائيا";
                this.chkAcctSyncCal.Caption = "مزامنة جهات الاتصال والمهمات";

                this.btnCardSync.Caption = "تفعيل المزامنة";

                this.btnCardExpl.ScreenTip = "اكتشاف بطاقات في كارد في خادم بروتوكولات الكارداف يمكنك تحميل او شطب او تحديث مصدر الشيفرة الخاصة بهم";
                this.btnCardExpl.Caption = "اكتشاف الخادم";

                this.btnCardDown.ScreenTip = "تحميل جميع جهات الاتصال في خادم بروتوكولات الكارداف";
                this.btnCardDown.Caption = "تحميل الكل";

                this.btnCardBrow.ScreenTip = "تصفح جهات الاتصال المحلية في الاوتلوك ويمكنك رفعهم لخادم بروتوكولات الكارداف";
                this.btnCardBrow.Caption = "تصفح محلي";

                this.btnCalExpl.ScreenTip = "اكتشاف التقويمات والمهام على خوادم بروتوكولات الكالداف يمكنك تحميل او شطب او تحديث مصدر الشيفرة الخاصة بهم";
                this.btnCalExpl.Caption = "اكتشاف الخوادم";

                this.btnCalDown.ScreenTip = " تحميل جميع التقويمات والمهام من خوادم بروتوكولات الكالداف";
                this.btnCalDown.Caption = "تحميل الكل";

                this.btnCalBrow.ScreenTip = "تصفح تقويمات المحلية في الاوتلوك ويمكنك رفعهم لخادم بروتوكولات الكالداف";
                this.btnCalBrow.Caption = "تصفح محلي";

                this.btnAcctConf.ScreenTip = "ضبط برنامج الايفو اسم الخادم المضيف حساب المستخدم كلمة السر و اختيارات المزامنة";
                this.btnAcctConf.Caption = "ضبط الحالة الخاصة بي البروفايل";

                // The about link caption is again a plain host string, set once and not copied to
                // the toolbar.
                this.btnAboutUrl.Caption = "arabic.evdalin.com";

                // No ecover is appended to the about group caption in this branch, so the version
                // is not part of the title.
                this.grpAbout.Caption = "عن برنامج ايفو المدمج لمزامنة الآوتلوك";

                this.grpCalDav.Caption = "أجراءات الكالداف لمزامنة التقويمات والمهام";

                this.grpCardDav.Caption = "أجراءات الكالداف لمزامنة جهات الاتصال";


                this.grpAccount.Caption = "أجراءات حسابات الكالداف والكارداف";

                // The interval caption pair gets identical text, as in every branch.
                this.intervalSelector.Caption = "فاصل ضبط";

                this.barInterval.Caption = "فاصل ضبط";

                this.res9 = "https://arabic.evdalin.com/";

                // The spaces around each \n become part of the text, so each count line starts
                // with a space when shown.
                this.res7 = "تم بنجاح \n مضاف {0} جهات الاتصال \n مكتوب فوقه {1} جهات الاتصال \n متجاهل {2} جهات الاتصال";


                this.res5 = "خيارات";


                this.res42 = " الرجاء تحميل وتفعيل برنامج ميكروسوفت دوت نت الجيل الرابع او اربعة ونصف الميزة الكاملة ان لم يتم ذلك برنامج ايفو المدمج لمزامنة الاوتلوك لن يعمل";

                this.res41 = "فشل في التواصل مع خدمات رخصة برنامج ايفو حينها الرجاء تعطيل جدار الحماية او برامج مضادات الفيرمسات من ثم يجب اعادة تشغيل الاوتلوك للتأكد من فعالية صلاحية رخصة الاستخدام الخاصة ببرنامج الايفو الخاص بكم";

                this.res40 = "https://arabic.evdalin.com/purchaseECO.php";

                this.res39 = "فشل في بدء عملية ادارة الامان للاوتلوك هذا يدل على انك لم تقم بتفعيل برنامج ايفو للمزامنة عبر اسم المدير او الادمن هذا ممكن ان يحصل طبيعي لحل هذا الاشكال يجب عمل ازالة ثم اعادة تثبيت لبرنامج ايكو باستخدام اسم المدير او الادمن";

                this.res38 = "عدم المقدرة على الدخول الى اشارة المسلك للجيميل عندها يجب اعادة تأكيد اذن الدخول لبرنامج ايفو المدمج لمزامنة الاوتلوك في الوضع الخاص بك في ايميل الجيميل لعمل ذلك ببساطة قم بالذهاب الى الوضع الخاص بك او البروفايل في حساب الجيميل الخاص بك ثم اضغك كلمة اختبار او تست ثم اضغط حفظ مرة اخرى من ثم اضغط نعم للمتابعة او اضغط لا لعدم تفعيل البرفايل الخاصة بك";

                this.res37 = "تحديث اشارة الدخول للجيميل";

                this.res36 = "الكشف عن سي تاج";

                this.res35 = "اصدارالفريق او الزمرة";

                this.res34 = "اصدار مزامنة السحابة كلاود سنك";

                this.res33 = "اصدار جي سنك";

                this.res32 = "لايسنس دوت دات رخصة تالفة او غير صحيحة ";

                this.res31 = "الرجاء التاكد من كود او شيفرة التفعيل";

                this.res30 = "حالة الترخيص: ";

                this.res29 = "اصدارالفريق او الزمرة";

                this.res28 = "اصدار المشرف في الحاسوب";

                this.res27 = "اصدار محطة العمل";

                // res26 and res25 use a bare {0}, with no date pattern. A DateTime passed to it is
                // formatted with the provider given to String.Format, or the current culture if
                // none is given, in the general date and time form, so the output can include a
                // time of day.
                this.res26 = " {0} وضع الاستخدام التجريبي ينتهي في التاريخ التالي اضغط لشراء النسخة الكاملة" ;

                this.res25 = " {0} الاستخدام التجريبي ينتهي في التاريخ التالي ";

                this.res23 = "تم تفعيل المزامنة";

                // res22's placeholder is at the start of the string. Arabic is written right to
                // left, so where it appears when shown depends on how the control lays out
                // mixed-direction text.
                this.res22 = " {0} متصل الى";

                this.res21 = "عاكس على {0} وضع خاص بي او بروفايل {1} مشطوبات" ;

                this.res20 = "جاري التحميل او النقل {0} وضع خاص بي او بروفايل {1} اضافات" ;

                this.res19 = "عاكس على {0} وضع خاص بي او بروفايل {1} تغيرات" ;

                // res18 names {1} first and {0} later, which works with the same argument order as
                // other languages because placement is by index.
                this.res18 = "استثناءات {1} حصلت اثناء مزامنة الوضع خاص بي او برفايل {0}  تعطيل المزامنة" ;

                this.res17 = "استعادة لوحة المجلدات";

                this.res16 = "تعطيل لوحة المجلدات";

                this.res15 = "برنامج ايفو المدمج لمزامنة الآوتلوك \n الاستخدام التجريبي قد انتهى الرجاء شراء رخصة جديدة او ازالة برنامج ايكو";

                // res14 and res13 still contain all three placeholders, each used once. The words
                // around them are arranged differently, but the index order of the arguments is
                // unchanged.
                this.res14 = "فشل \n مضاف {0}  \n متجاهل تقويم مهام {1} مكتوب فوقها تقويم مهام  \n {2} تقويم مهام";

                this.res13 = " فشل \n مضاف {0} \n مكتوب فوقها جهات اتصال {1} متجاهل جهات اتصال \n {2} جهات اتصال";

                this.res12 = "كتابة فوقية على التقويم المحلي مع نفس التعريف الموحداي يو دي";

                this.res11 = "تم بنجاح \n مضاف {0} متجاهل تقويم مهام {1} مكتوب فوقها تقويم مهام \n {2} تقويم مهام";

                this.res1 = "كتابة فوق جهات الاتصال مع وجود التعريف الموحد اي يو دي";

                this.res009 = "تخطيت مزامنة المهمة";

                this.res008 = "تخطيت مزامنة المواعيد";

                this.res007 = "تخطيت مزامنة جهات الاتصال";

                this.res006 = "مزامنة بروتوكول الكالداف . .";

                this.res005 = "مزامنة";

                this.res004 = "لا يمكن الوصول الى شبكة الانترنت";

                this.res003 = "مزامنة بروتوكول الكارداف";

                this.res002 = "البروفايل الخاصة بحسابكم معطلة او غير مكتملة";

                this.res001 = "لم يتم التعرف على اي حساب";

                this.btnAboutUrl.Image = 5;
                // This branch gives the ribbon tab an Arabic caption. Among the language branches
                // it is the only one whose tab text is not the short fixed caption; only the ZH_TW
                // rebranding also changes it.
                this.adxRibbon.Caption = "ايفو";

                // The toolbar about caption is set immediately before res24 so the message picks
                // up this Arabic product title.
                this.barAboutUrl.Caption="برنامج ايفو المدمج لمزامنة الآوتلوك";
                // res24 here is the caption, a space and the restart text, with no colon between
                // them.
                this.res24 = this.barAboutUrl.Caption + " استثناء حصل خلال المزامنة الرجاء اعادة تفعيل مزامنة السلسلة";
                // The toolbar copies follow res24, each reading a button tip that was set in the
                // first part of this branch.
                this.barCalDown.TooltipText=this.btnCalDown.ScreenTip;
                this.barCalDown.Caption="تحميل";

                this.barCalBrow.TooltipText=this.btnCalBrow.ScreenTip;
                this.barCalBrow.Caption="تقويمات الاوتلوك";

                this.barCalExpl.TooltipText=this.btnCalExpl.ScreenTip;
                this.barCalExpl.Caption="CalDAV";

                this.barCardDown.TooltipText=this.btnCardDown.ScreenTip;
                this.barCardDown.Caption="تحميل";

                this.barCardBrow.TooltipText=this.btnCardBrow.ScreenTip;
                this.barCardBrow.Caption="تقويمات الاوتلوك";

                this.barCardExpl.TooltipText=this.btnCardExpl.ScreenTip;
                this.barCardExpl.Caption="CardDAV";

                this.barCardSync.TooltipText=this.btnCardSync.Caption;
                this.barCardSync.Caption=this.btnCardSync.Caption;

                this.barAcctConf.TooltipText=this.btnAcctConf.ScreenTip;
                this.barAcctConf.Caption=this.btnAcctConf.Caption;

                // Saves only if asked, after the toolbar copies, so the last assignments of the
                // branch are in place first.
                if (savefile == true) UTL_save_user_file(this.profileNoForEnable);
            }
            else if (lid == "MY")
            {
                // Malay. The same layout as the Hindi and Arabic branches: buttons, then res*
                // fields in descending order, then toolbar texts.
                this.LANGID = lid;

                this.chkAcctSyncTask.Caption = "Pilihan lanjutan";

                this.chkAcctSyncContact.ScreenTip = "Penyegerakkan kenalan automatik pada latar belakang akan dimulai ketika ini dibolehkan.";
                this.chkAcctSyncContact.Caption = "Segerakkan Kenalan";

                this.chkAcctSyncCal.ScreenTip = "Penyegerakkan kalendar automatik pada latar belakang akan dimulai ketika ini dibolehkan.";
                this.chkAcctSyncCal.Caption = "Segerakkan kalendar dan tugasan";

                this.btnCardSync.Caption = "Segerakkan";

                this.btnCardExpl.ScreenTip = "Jelajah vCards pada pelayan CardDAV, anda boleh memuat turun, memadam atau mengemaskinikan sumber kodnya.";
                this.btnCardExpl.Caption = "Jelajah pelayan";

                this.btnCardDown.ScreenTip = "Muat turun semua kenalan dari pelayan CardDAV";
                this.btnCardDown.Caption = "Muat turun semuanya";

                this.btnCardBrow.ScreenTip = "Layari kenalan Outlook tempatan, anda boleh memuatnaikkan mereka ke pelayan CardDAV";
                this.btnCardBrow.Caption = "Layari tempatan";

                this.btnCalExpl.ScreenTip = "Jelajah kalendar dan tugasan pada pelayan CalDAV, anda boleh memuat turun, memadam atau mengemaskinikan sumber kodnya.";
                this.btnCalExpl.Caption = "Jelajah pelayan";

                this.btnCalDown.ScreenTip = "Muat turun semua kalendar dan tugasan dari pelayan CalDAV";
                this.btnCalDown.Caption = "Muat turun semua";

                this.btnCalBrow.ScreenTip = "Layari kalendar Outlook tempatan, anda boleh memuatnaikkan mereka ke pelayan CalDAV";
                this.btnCalBrow.Caption = "Layari tempatan";

                this.btnAcctConf.ScreenTip = "Konfigurasi nama hos pelayan EVO, akaun pengguna, kata laluan, dan pilih penyegerakkan";
                this.btnAcctConf.Caption = "Konfigurasi Profil";

                // The about link caption is a host name string and is not copied to any toolbar
                // control.
                this.btnAboutUrl.Caption = "my.evdalin.com";

                // This about group caption has no ecover suffix.
                this.grpAbout.Caption = "Tentang FenvoNo untuk Outlook";

                this.grpCalDav.Caption = "Tindakan CalDAV untuk kalendar dan tugasan";

                this.grpCardDav.Caption = "Tindakan CardDAV untuk kenalan";


                // The doubled ampersand is written on purpose. In Windows and Office control
                // captions a single & is commonly taken as an access-key marker, so && is the
                // usual way to show one literal ampersand.
                this.grpAccount.Caption = "Tindakan akaun CalDAV && CardDAV";

                this.intervalSelector.Caption = "Selang";

                this.barInterval.Caption = "Selang";

                this.res9 = "https://my.evdalin.com/";

                // res7 keeps {0}, {1}, {2} in order, each on its own line after its label.
                this.res7 = "Berjaya \nditambahkan: {0} Kenalan \nDitindih ganti: {1} Kenalan \nDiabaikan: {2} Kenalan";


                this.res5 = "Pilihan";


                this.res42 = "Tolong pasang profil penuh Microsoft .NET framework 4.0 atau 4.5 jika tidak FenvoNo tidak akan bekerja.";

                this.res41 = "Gagal menghubungi pelayanan pelesenan EVO. Tolong matikan sebarang perisian Tembok Api atau Antivirus dan mula semula Outlook untuk mengesahkan lesen percubaan FenvoNo untuk Outlook anda";

                this.res40 = "https://my.evdalin.com/purchaseECO.php";

                this.res39 = "Gagal untuk memulai Pengurus Keamanan untuk Outlook.\nJika anda tidak menjalankan program setup FenvoNo untuk Outlook sebagai Administrator, ini boleh terjadi dan untuk menyelesaikan masalah ini \nSilakan nyahpasangkan dan pasang ulang ECO sebagai Administrator. (jalankan setup.exe sebagai Administrator).";

                this.res38 = "Tidak dapat untuk menyegarkan tanda akses Gmail, anda harus mengesah ulang izin akses ke FenvoNo untuk Outlook dalam profil Gmail anda. Untuk melakukan ini, pergi ke profil Gmail, klik UJI, lalu SIMPAN lagi. \nKlik Ya untuk melanjutkan atau Tidak untuk melumpuhkan profil Gmail.";

                this.res37 = "Segarkan tanda akses Gmail";

                this.res36 = "Mengesan CTAG";

                this.res35 = "Edisi Kumpulan";

                this.res34 = "Edisi CloudSync";

                this.res33 = "Edisi Gsync";

                this.res32 = "License.dat adalah rosak atau lesen tidak sah";

                this.res31 = "Silakan cek kod pengaktifan";

                // res30 here has no trailing colon or space, so any value placed right after it
                // follows the last word directly.
                this.res30 = "Status lesen";

                this.res29 = "Edisi Kumpulan";

                this.res28 = "Edisi Penyelia";

                this.res27 = "Edisi Stesen Kerja";

                // Both trial texts use the yyyy-MM-dd date pattern, so the date layout matches
                // most other branches.
                this.res26 = "Mod percubaan, tamat tempoh pada {0:yyyy-MM-dd}, klik untuk membeli" ;

                this.res25 = "Percubaan percuma, tamat tempoh pada {0:yyyy-MM-dd}";

                this.res23 = "Penyegerakkan selesai . . .";

                this.res22 = "Menghubungi ke {0}";

                // res21, res20 and res19 put {0} before the noun and {1} directly after the word
                // for profile.
                this.res21 = "Mencerminkan {0} pemadaman profil{1}" ;

                this.res20 = "Menaik muat {0} penambahan profil{1}" ;

                this.res19 = "Mencerminkan {0} pengubahan profil{1}" ;

                // res18 puts {1} ahead of {0}, again relying on index-based placement.
                this.res18 = "Pengecualian: {1} terjadi ketika penyegerakkan profil{0}, penyegerakkan dilumpuhkan" ;

                this.res17 = "Melanjutkan folder monitor";

                this.res16 = "Melumpuhkan folder monitor";

                this.res15 = "FenvoNo untuk Outlook \nTempoh percubaan anda sudah tamat tempoh, silakan beli sebuah lesen atau menyahpasangkan ECO.";

                this.res14 = "Gagal\nDitambahkan: {0} Kalendar/Tugasan\nDitindih ganti: {1} Kalendar/Tugasan\nDiabaikan: {2} Kalendar/Tugasan";

                this.res13 = "Gagal\nDitambahkan: {0} Kenalan\nDitindih ganti: {1} Kenalan\nDiabaikan: {2} Kenalan";

                this.res12 = "Tindih ganti barangan kalendar tempatan dengan UID yang sama (pengecam unik)?";

                this.res11 = "Berjaya\nDitambahkan: {0} Kalendar/Tugasan\nDitindih ganti: {1} Kalendar/Tugasan\nDiabaikan: {2} Kalendar/Tugasan";

                this.res1 = "Tindih ganti barangan kenalan tempatan dengan UID yang sama (pengecam unik)?";

                this.res009 = "Penyegerakkan tugasan dilangkau";

                this.res008 = "Penyegerakkan perjanjian dilangkau";

                this.res007 = "Penyegerakkan Kenalan dilangkau";

                this.res006 = "Menyegerakkan CalDAV ...";

                this.res005 = "Segerakkan";

                this.res004 = "Hubungan Internet tidak tersedia";

                this.res003 = "Menyegerakkan CardDAV ...";

                this.res002 = "Profil akaun sama ada dilumpuhkan atau tidak lengkap";

                this.res001 = "Tidak ada akaun yang didefinisikan";

                // Image value and ribbon caption match the other branches, so only texts change on
                // a switch to Malay.
                this.btnAboutUrl.Image = 5;
                this.adxRibbon.Caption = "EVO";

                // The caption is set on the line before res24 reads it, which keeps the required
                // caption-first order.
                this.barAboutUrl.Caption="FenvoNo untuk Outlook";
                this.res24 = this.barAboutUrl.Caption + ": Pengecualian terjadi ketika penyegerakkan, mula semula urutan penyegerakkan?";
                // Tooltips copy the button tips set earlier in this branch. The toolbar captions
                // are short own texts, apart from the sync and account buttons, whose captions
                // copy the ribbon captions.
                this.barCalDown.TooltipText=this.btnCalDown.ScreenTip;
                this.barCalDown.Caption="Muat Turun";

                this.barCalBrow.TooltipText=this.btnCalBrow.ScreenTip;
                this.barCalBrow.Caption="Kalendar Outlook";

                this.barCalExpl.TooltipText=this.btnCalExpl.ScreenTip;
                this.barCalExpl.Caption="CalDAV";

                this.barCardDown.TooltipText=this.btnCardDown.ScreenTip;
                this.barCardDown.Caption="Muat turun";

                this.barCardBrow.TooltipText=this.btnCardBrow.ScreenTip;
                this.barCardBrow.Caption="Kenalan Outlook";

                this.barCardExpl.TooltipText=this.btnCardExpl.ScreenTip;
                this.barCardExpl.Caption="CardDAV";

                this.barCardSync.TooltipText=this.btnCardSync.Caption;
                this.barCardSync.Caption=this.btnCardSync.Caption;

                this.barAcctConf.TooltipText=this.btnAcctConf.ScreenTip;
                this.barAcctConf.Caption=this.btnAcctConf.Caption;

                // Saves only when asked, after the toolbar copies.
                if (savefile == true) UTL_save_user_file(this.profileNoForEnable);
            }
            else if (lid == "JP")
            {
                // Japanese. The layout follows the ZH_TW branch: status texts, res* templates,
                // ribbon texts, toolbar copies, then the about caption and res24.
                this.LANGID = lid;
                this.barInterval.Caption = "インターバル";
                this.intervalSelector.Caption = "インターバル";

                this.res001 = "アカウントが存在しません";
                this.res002 = "アカウントのプロフィールが無効、又は不完全です";

                // res003 and res006 hold the same text here, and res005 is the bare word for sync.
                this.res003 = "同期中 . . .";
                this.res004 = "インターネットに接続していません";
                this.res005 = "同期";
                this.res006 = "同期中 . . .";

                // The skip notices sit with the status texts in this branch rather than after the
                // toolbar section. Their position does not matter because nothing reads them here.
                this.res007 = "連絡帳の同期をスキップしました";
                this.res008 = "予定表の同期をスキップしました";
                this.res009 = "タスクの同期をスキップしました";

                this.res1 = "元の連絡先に上書きしますか？";
                this.res5 = "オプション";
                // res7, res11, res13 and res14 keep {0}, {1}, {2} in order with \n line breaks.
                // res14 uses a different noun for calendars than res11, but the placeholders are
                // identical.
                this.res7 = "成功\n追加: {0} 連絡先\n上書き: {1} 連絡先\n無視: {2} 連絡先";
                this.res9 = "https://jp.evdalin.com/";
                this.res11 = "成功\n追加: {0} カレンダー/タスク\n上書き: {1} カレンダー/タスク\n無視: {2} カレンダー/タスク";
                this.res12 = "元のカレンダーに上書きしますか？";
                this.res13 = "失敗\n追加: {0} 連絡先\n上書き: {1} 連絡先\n無視: {2} 連絡先";
                this.res14 = "失敗\n追加: {0} 予定表/タスク\n上書き: {1} 予定表/タスク\n無視: {2} 予定表/タスク";

                this.res15 = "エボ・コラボレーター (ECO)\nフリートライアル期間は終了しました。ライセンスを購入するか、ECOをアンインストールして下さい。";
                this.res16 = "フォルダの監視を終了します";
                this.res17 = "フォルダの監視を再開します";
                this.res18 = "プロファイル{0}同期中に予期せぬエラー\u3000\"{1}\"\u3000が発生\u3000同期を中止しました";
                // res19 to res21 each use {0} and {1} once, with spaces around the placeholders in
                // res20 and res21 but not in res19.
                this.res19 = "{0}個のプロファイル{1}の変更をサーバーにアップロード中";
                this.res20 = "プロファイル {0} の追加 {1} をアップロード中";
                this.res21 = "プロファイル {0} の消去 {1} をサーバーに反映中";
                this.res22 = " {0} に接続中";
                this.res23 = "同期が完了しました . . .";

                this.grpAccount.Caption = "CalDAV と CardDAV アカウント";
                // The \n inside this caption is kept as a line break. barAcctConf.Caption copies
                // this string further down, so the toolbar caption carries the same break.
                this.btnAcctConf.Caption = "プロファイル\nの設定";
                this.btnAcctConf.ScreenTip = "サーバーのホストネーム・ユーザーアカウント・パスワード・同期オプションの設定";

                this.btnCardSync.Caption = "同期";
                this.chkAcctSyncContact.Caption = "連絡先の同期";
                this.chkAcctSyncContact.ScreenTip = "バックグラウンドでの連絡先の自動同期";
                this.chkAcctSyncCal.Caption = "カレンダーとタスクの同期";
                this.chkAcctSyncCal.ScreenTip = "バックグラウンドでのカレンダーの自動同期";

                this.chkAcctSyncTask.Caption = "高度な設定";

                this.grpCardDav.Caption = "CardDAV アクション";
                // Both explore and browse captions contain \n breaks. Only barAcctConf and
                // barCardSync copy a ribbon caption in this branch, so these breaks stay on the
                // ribbon.
                this.btnCardExpl.Caption = "サーバー\n検索";
                this.btnCardExpl.ScreenTip = "CardDAV サーバー上の vCard を検索（ソースコードのダウンロード・消去・アップロードが可能）";

                this.btnCardBrow.Caption = "ローカルを\n参照する";
                this.btnCardBrow.ScreenTip = "ローカル Outlook の連絡先を参照する（CardDAV サーバーへアップロードが可能）";

                this.btnCardDown.Caption = "全てダウンロード";

                this.grpCalDav.Caption = "CalDAV アクション";
                this.btnCalExpl.Caption = "サーバー\n検索";
                this.btnCalBrow.Caption = "ローカルを\n参照する";
                this.btnCalDown.Caption = "全てダウンロード";

                // Here ecover sits in the middle: prefix, space, ecover, then a suffix. A null
                // ecover leaves two adjacent spaces.
                this.grpAbout.Caption = "FenvoNo for Outlook " + this.ecover + " について";
                this.btnAboutUrl.Caption = "jp.evdalin.com";

                this.btnCardDown.ScreenTip = "CardDAV から全ての連絡先をダウンロードする";

                this.btnCalExpl.ScreenTip = "CalDAV サーバー上のカレンダーとタスクを検索（ソースコードのダウンロード・消去・アップロードが可能）";
                this.btnCalBrow.ScreenTip = "ローカル Outlook のカレンダーを参照する（CalDAV サーバーへアップロードが可能）";
                this.btnCalDown.ScreenTip = "CalDAV から全てのカレンダーとタスクをダウンロードする";

                // The copy block runs after every ribbon tip above has been set, including the
                // calendar tips set after the about group.
                this.barAcctConf.Caption = this.btnAcctConf.Caption;
                this.barAcctConf.TooltipText = this.btnAcctConf.ScreenTip;
                this.barCardSync.Caption = this.btnCardSync.Caption;
                // The tooltip reads the toolbar caption set on the previous line, so these two
                // lines must stay in this order.
                this.barCardSync.TooltipText = this.barCardSync.Caption;
                this.barCardExpl.Caption = "CardDAV";
                this.barCardExpl.TooltipText = this.btnCardExpl.ScreenTip;
                this.barCardBrow.Caption = "Outlookの連絡先";
                this.barCardBrow.TooltipText = this.btnCardBrow.ScreenTip;
                this.barCardDown.Caption = "ダウンロード";
                this.barCardDown.TooltipText = this.btnCardDown.ScreenTip;
                this.barCalExpl.Caption = "CalDAV";
                this.barCalExpl.TooltipText = this.btnCalExpl.ScreenTip;
                this.barCalBrow.Caption = "Outlookのカレンダー";
                this.barCalBrow.TooltipText = this.btnCalBrow.ScreenTip;
                this.barCalDown.Caption = "ダウンロード";
                this.barCalDown.TooltipText = this.btnCalDown.ScreenTip;
                // The toolbar about caption here is the plain product title without ecover, and
                // res24 below is built from it.
                this.barAboutUrl.Caption = "FenvoNo for Outlook";
                // res24 is built after the barAboutUrl caption is set in this branch.
                this.res24 = this.barAboutUrl.Caption + ": 同期中に予期せぬエラーが発生しました。同期を再開しますか？";

                this.btnAboutUrl.Image = 5;
                this.adxRibbon.Caption = "EVO";

                this.res25 = "フリートライアル\u3000有効期限 {0:yyyy-MM-dd}";
                this.res26 = "トライアルモード\u3000有効期限 {0:yyyy-MM-dd} 購入するにはクリックして下さい";
                this.res27 = "ワークステーション\u3000エディション";
                this.res28 = "スーパーバイザー\u3000エディション";
                this.res29 = "チーム\u3000エディション";
                this.res30 = "ライセンスの状況: ";
                this.res31 = "アクティベーションコードを確認して下さい";
                this.res32 = "License.dat は破損、又は無効なライセンスです";
                // res34 repeats res28's text in this branch, and res35 repeats res29's.
                this.res33 = "スタンダード\u3000エディション";
                this.res34 = "スーパーバイザー\u3000エディション";
                this.res35 = "チーム\u3000エディション";
                this.res36 = "CTAG を検出中";
                this.res37 = "Gmail へのアクセス権限を更新中";
                this.res38 = "Gmail へのアクセス権限を更新出来ません。Gmail プロファイルの FenvoNo for Outlook へのアクセス権限を有効にして下さい。TEST をクリックし保存して下さい\n続けるには YES をクリック\u3000Gmail プロファイルを無効にするには NO をクリック";
                this.res39 = "Security Manager for Outlook の初期化に失敗しました。管理者として FenvoNo for Outlook をセットアップ出来ません。この問題を解決するには\nECO を一度アンインストールし、管理者として再インストールして下さい";
                this.res40 = "https://jp.evdalin.com/purchaseECO.php";
                // res41 and res42 here hold the same English text as in the EN_US branch, so these
                // two messages do not change when switching between Japanese and US English.
                this.res41 = "Failed contacting EVO licensing service. Please disable any firewall or antivirus software and restart Outlook in order to validate your FenvoNo for Outlook trial license.";
                this.res42 = "Please install Microsoft .NET framework 4.0 or 4.5 full profile, otherwise FenvoNo for Outlook will not work.";

                // Saves only when asked, after the last res* assignment of the branch.
                if (savefile == true) UTL_save_user_file(this.profileNoForEnable);
            }
            else if (lid == "ZH_CN")
            {
                // Simplified Chinese. The structure follows ZH_TW closely, but there is no
                // rebranding block, because HideLogoButtons always redirects to ZH_TW before this
                // test.
                this.LANGID = lid;

                // Interval captions are set first in this branch. Nothing depends on their
                // position.
                this.barInterval.Caption = "同步间隔";
                this.intervalSelector.Caption = "同步间隔";

                this.res001 = "尚未设定账户";
                this.res002 = "尚未完成账户设定或用户配置已被停用";

                this.res003 = "CardDAV 同步进行中";
                this.res004 = "因特网联机已中断";
                this.res005 = "同步";
                this.res006 = "CalDAV 同步正在进行中 ";

                this.res1 = "覆盖本地具有相同 UID(唯一的标识符) 的联系人项目?";
                this.res5 = "选项";
                // res7 takes added, overwritten and skipped counts as {0}, {1}, {2}; for example,
                // 5, 0, 2 would show five added, none overwritten and two skipped.
                this.res7 = "成功\n新增: {0} 联系人\n覆盖: {1} 联系人\n跳过: {2} 联系人";
                this.res9 = "https://cn.evdalin.com/";
                this.res11 = "成功\n新增: {0} 日历及任务\n覆盖: {1} 日历及任务\n跳过: {2} 日历及任务";
                this.res12 = "覆盖本地具有相同 UID(唯一的标识符) 的日历与任务项目?";
                this.res13 = "失败\n新增: {0} 联系人\n覆盖: {1} 联系人\n跳过: {2} 联系人";
                this.res14 = "失败\n新增: {0} 日历及任务\n覆盖: {1} 日历及任务\n跳过: {2} 日历及任务";

                this.res15 = "FenvoNo for Outlook\n您的试用期已满, 请购买正式授权以继续使用或卸载";
                this.res16 = "暂时关闭文件夹监视";
                this.res17 = "重新启动文件夹监视";
                // res18 places {0} before {1}, matching the argument order directly.
                this.res18 = "同步配置{0}时发生了未预期的错误 {1}, 同步已停止";
                this.res19 = "反映 {0} 配置文件{1}中的变更至云端";
                this.res20 = "上传 {0} 配置文件{1}中新增的项目至云端";
                this.res21 = "反映 {0} 配置文件{1}中删除的项目至云端";
                this.res22 = "将要建立联机至 {0}";
                this.res23 = "同步完成";

                // The account group caption includes the product prefix here. In ZH_TW only the
                // rebranding block removes it.
                this.grpAccount.Caption = "我的 EVO 账户";
                this.btnAcctConf.Caption = "设定账户";
                this.btnAcctConf.ScreenTip = "设定 EVO 服务器的主机名/帐户与密码以及同步选项";

                this.btnCardSync.Caption = "同步";
                this.chkAcctSyncContact.Caption = "包含联系人";
                this.chkAcctSyncContact.ScreenTip = "启用此选项后在同步时将会包含联系人项目";
                this.chkAcctSyncCal.Caption = "包含日历与任务";
                this.chkAcctSyncCal.ScreenTip = "启用此选项后在同步时将会包含日历与任务项目";

                this.chkAcctSyncTask.Caption = "进阶选项";

                this.grpCardDav.Caption = "CardDAV 联系人功能";
                this.btnCardExpl.Caption = "浏览服务器";
                this.btnCardExpl.ScreenTip = "浏览服务器端的 vCards, 您可以下载/删除/变更它的原始码";

                this.btnCardBrow.Caption = "浏览本地端";
                this.btnCardBrow.ScreenTip = "浏览 outlook 内的联系人, 您可以将它们上传至服务器";

                this.btnCardDown.Caption = "下载全部";

                this.grpCalDav.Caption = "CalDAV 日历及任务功能";
                this.btnCalExpl.Caption = "浏览服务器";
                this.btnCalBrow.Caption = "浏览本地端";
                this.btnCalDown.Caption = "下载全部";

                // The about group caption appends a space and ecover to the fixed prefix.
                this.grpAbout.Caption = "关于 FenvoNo for Outlook " + this.ecover;
                this.btnAboutUrl.Caption = "cn.evdalin.com";

                this.btnCardDown.ScreenTip = "从 CardDAV 服务器下载所有的联系人项目";

                this.btnCalExpl.ScreenTip = "浏览服务器端的日历及任务, 您可以下载/删除/变更它的原始码";
                this.btnCalBrow.ScreenTip = "浏览 outlook 内的日历, 您可以将它们上传至服务器";
                this.btnCalDown.ScreenTip = "从 CalDAV 服务器下载所有的日历及任务项目";

                // The toolbar copies follow the ribbon texts. barCardSync.TooltipText again reads
                // the toolbar caption assigned just before it.
                this.barAcctConf.Caption = this.btnAcctConf.Caption;
                this.barAcctConf.TooltipText = this.btnAcctConf.ScreenTip;
                this.barCardSync.Caption = this.btnCardSync.Caption;
                this.barCardSync.TooltipText = this.barCardSync.Caption;
                this.barCardExpl.Caption = "CardDAV";
                this.barCardExpl.TooltipText = this.btnCardExpl.ScreenTip;
                this.barCardBrow.Caption = "Outlook 联系人";
                this.barCardBrow.TooltipText = this.btnCardBrow.ScreenTip;
                this.barCardDown.Caption = "下载全部联系人";
                this.barCardDown.TooltipText = this.btnCardDown.ScreenTip;
                this.barCalExpl.Caption = "CalDAV";
                this.barCalExpl.TooltipText = this.btnCalExpl.ScreenTip;
                this.barCalBrow.Caption = "Outlook 日历";
                this.barCalBrow.TooltipText = this.btnCalBrow.ScreenTip;
                // The calendar download toolbar caption names both calendars and tasks, while the
                // contact one names contacts. Both tooltips copy the matching ribbon tips.
                this.barCalDown.Caption = "下载全部日历及任务";
                this.barCalDown.TooltipText = this.btnCalDown.ScreenTip;
                // The about caption is set before the skip notices and before res24, which reads
                // it.
                this.barAboutUrl.Caption = "FenvoNo for Outlook";

                this.res007 = "无需同步联系人";
                this.res008 = "无需同步日历";
                this.res009 = "无需同步任务";
                // res24 is built after the barAboutUrl caption is set in this branch.
                this.res24 = this.barAboutUrl.Caption + " 同步出现异常状况, 作业已中断, 是否重新启动同步线程?";

                // Both trial templates use the yyyy-MM-dd pattern.
                this.res25 = "免费 TRIAL, 于 {0:yyyy-MM-dd} 过期";
                this.res26 = "试用期于 {0:yyyy-MM-dd} 过期, 点击进行购买";
                this.res27 = "工作站版";
                this.res28 = "主管版";
                this.res29 = "团队版";
                this.res30 = "授权状况: ";
                this.res31 = "请验证启动序号是否正确";
                this.res32 = "License.dat 破损或无效的授权";
                this.res33 = "Gsync";
                this.res34 = "云同步版";
                this.res35 = "团队版";
                this.res36 = "正在查询 CTAG";
                this.res37 = "正在更新 Gmail access token";
                this.res38 = "无法更新 Gmail access token, 您需要至账户: Gmail profile 中重新按下测试并储存以进行重新授权 ECO 存取您的 Gmail 的动作";
                this.res39 = "初始化 Securty Manager for Outlook 失败\n如果您未以系统管理者权限安装 FenvoNo for Outlook, 就可能出现这个问题, 要解决它,\n请卸载 ECO 并且重新以系统管理者身份安装 ECO (以 Administrator 执行 setup.exe).";
                this.res40 = "https://cn.evdalin.com/purchaseECO.php";
                this.res41 = "无法与 EVO licensing service 取得联系. 请关闭防火墙及防病毒软件后重新启动 Outlook, 以利取得 ECO 用户许可证";
                this.res42 = "请安装 Microsoft .NET framework 4.0 或 4.5 完整版, 否则 FenvoNo for Outlook 无法正常运行.";

                // The image and ribbon caption come after the res* fields in this branch. Their
                // place is free since nothing reads them.
                this.btnAboutUrl.Image = 5;
                this.adxRibbon.Caption = "EVO";


                // Saves only when asked, once all Simplified Chinese texts are assigned.
                if (savefile == true) UTL_save_user_file(this.profileNoForEnable);
            }
            else if (lid == "DE")
            {
                // German. The layout follows ZH_TW: interval, status texts, templates, ribbon
                // texts, toolbar copies, about caption with res24, then license texts.
                this.LANGID = lid;

                this.barInterval.Caption = "Intervall";
                this.intervalSelector.Caption = "Intervall";

                this.res001 = "Es ist kein Konto hinterlegt";
                this.res002 = "Das Profil des Kontos ist entweder nicht vollständig oder aber falsch konfiguriert";

                this.res003 = "CardDAV wird synchronisiert ...";
                this.res004 = "Es besteht keine Verbindung zum Internet";
                this.res005 = "Jetzt synchronisieren";
                this.res006 = "CalDAV wird synchronisiert ...";

                this.res007 = "Synchronisierung der Kontakte übersprungen";
                this.res008 = "Synchronisierung der Aufträge übersprungen";
                this.res009 = "Synchronisierung der Aufgaben übersprungen";

                // res1 and res12 are full yes/no questions, for contacts and for calendar entries.
                this.res1 = "Sollen lokale Kontakteinträge mit der selben UID (einzelner Identifizierer) überschrieben werden?";
                this.res5 = "Option";
                // res7 keeps {0}, {1}, {2} on separate lines. Only the noun after the third count
                // is spelled differently from the other lines, and the placeholders are
                // unaffected.
                this.res7 = "Erfolgreich\nHinzugefügt: {0} Kontakt(e)\nÜberschrieben: {1} Kontakt(e)\nIgnoriert: {2} Kontak(e)";
                this.res9 = "https://german.evdalin.com/";
                this.res11 = "Erfolgreich\nHinzugefügt: {0} Kalender/Aufgabe(n)\nÜberschrieben: {1} Kalender/Aufgabe(n)\nIgorniert: {2} Kalender/Aufgabe(n)";
                this.res12 = "Sollen lokale Kalendereinträge mit der selben UID (einzelner Identifizierer) überschrieben werden?";
                // res13 and res14 open with a different status word than res7 and res11 but take
                // the same three counts in the same order.
                this.res13 = "Abgebrochen\nHinzugefügt: {0} Kontakt(e)\nÜberschrieben: {1} Kontakt(e)\nIgnoriert: {2} Kontakt(e)";
                this.res14 = "Abgebrochen\nHinzugefügt: {0} Kalender/Aufgabe(n)\nÜberschrieben: {1} Kalender/Aufgabe(n)\nIgnoriert: {2} Kalender/Aufgabe(n)";

                this.res15 = "FenvoNo für Outlook \n Ihr Testzeitraum ist abgelaufen, bitte erwerben sie die Lizenz";
                this.res16 = "Deaktivierung der Ordnerüberwachung";
                this.res17 = "Aktivierung der Ordnerüberwachung";
                // res18 names {1} right after the label and {0} later, which index-based
                // formatting handles without changing the arguments.
                this.res18 = "Ausnahme:{1} erfolgt wenn die Profile synchronisiert werden{0}, Synchronisierung deaktiviert";
                // res19 to res21 put {0} before the word for profile and {1} right after it.
                this.res19 = "Reflektierung {0} Profil{1} verändern";
                this.res20 = "Hochladen {0} Profil {1} ergänzen";
                this.res21 = "Reflektierung {0} Profil{1} löschen";
                this.res22 = "Verbinden mit {0}";
                this.res23 = "Synchronisation vollständig erfolgt";

                // The doubled ampersand shows as a single & in the caption. The same convention
                // appears in the calendar group, explore caption and tip below.
                this.grpAccount.Caption = "CalDAV && CardDAV Konto(s) Aktion";
                this.btnAcctConf.Caption = "Profile konfigurieren";
                this.btnAcctConf.ScreenTip = "Server, Benutzerkonto und Synchronisierungsoptionen";

                // btnCardSync.Caption has the same text as res005 in this branch, and barCardSync
                // copies it below.
                this.btnCardSync.Caption = "Jetzt synchronisieren";
                this.chkAcctSyncContact.Caption = "Kontakte synchronisieren";
                this.chkAcctSyncContact.ScreenTip = "Es werden automatisch die Kontakte im Hintergrund synchronisiert";
                this.chkAcctSyncCal.Caption = "Kalender && Aufgaben synchronisieren";
                this.chkAcctSyncCal.ScreenTip = "Es wird automatisch der Kalender im Hintergrund synchronisiert";

                this.chkAcctSyncTask.Caption = "Erweiterte Optionen";

                this.grpCardDav.Caption = "CardDAV Aktionen für Kontakte";
                this.btnCardExpl.Caption = "Kontakte auf Server";
                this.btnCardExpl.ScreenTip = "Greifen Sie direkt auf die Kontakte auf dem CardDAV Server zu, ändern Sie diese oder laden Sie diese herunter";

                this.btnCardBrow.Caption = "Lokale Daten";
                this.btnCardBrow.ScreenTip = "Greifen Sie auf lokale Outlook Kontakte zu, sie können diese auf den CardDAV Server hochladen";

                this.btnCardDown.Caption = "Alles herunterladen";

                this.grpCalDav.Caption = "CalDAV Aktionen für Kalender && Aufgaben";
                this.btnCalExpl.Caption = "Kalender && Aufgaben auf dem Server";
                this.btnCalBrow.Caption = "Lokale Daten";
                this.btnCalDown.Caption = "Alles herunterladen";

                // The about group caption here is prefix, space and ecover.
                this.grpAbout.Caption = "Über den FenvoNo für Outlook " + this.ecover;
                this.btnAboutUrl.Caption = "german.evdalin.com";

                this.btnCardDown.ScreenTip = "Alle Kontakte vom CardDAV Server herunterladen";

                this.btnCalExpl.ScreenTip = "Greifen Sie direkt auf Kalender && Aufgaben auf dem CalDAV Server zu , ändern Sie diese oder laden Sie diese herunter";
                this.btnCalBrow.ScreenTip = "Lokaler Zugriff auf den Outlook-Kalender. Sie können diesen mit dem CalDAV Server synchronisieren";
                this.btnCalDown.ScreenTip = "Herunterladen aller Kalender und Aufgaben vom CalDAV Server";

                this.barAcctConf.Caption = this.btnAcctConf.Caption;
                this.barAcctConf.TooltipText = this.btnAcctConf.ScreenTip;
                this.barCardSync.Caption = this.btnCardSync.Caption;
                // Reads barCardSync.Caption, set on the line above, so this line must not move
                // before it.
                this.barCardSync.TooltipText = this.barCardSync.Caption;
                this.barCardExpl.Caption = "CardDAV";
                this.barCardExpl.TooltipText = this.btnCardExpl.ScreenTip;
                this.barCardBrow.Caption = "Outlook Kontakt";
                this.barCardBrow.TooltipText = this.btnCardBrow.ScreenTip;
                this.barCardDown.Caption = "Download";
                this.barCardDown.TooltipText = this.btnCardDown.ScreenTip;
                this.barCalExpl.Caption = "CalDAV";
                this.barCalExpl.TooltipText = this.btnCalExpl.ScreenTip;
                this.barCalBrow.Caption = "Outlook Kalender";
                this.barCalBrow.TooltipText = this.btnCalBrow.ScreenTip;
                this.barCalDown.Caption = "Download";
                this.barCalDown.TooltipText = this.btnCalDown.ScreenTip;
                // The toolbar about caption uses a different product wording from the about group
                // above. res24 is built from this toolbar caption, not from the group caption.
                this.barAboutUrl.Caption = "EVO Kollaborateur für Outlook";
                // res24 is built after the barAboutUrl caption is set in this branch.
                this.res24 = this.barAboutUrl.Caption + ": Während der Synchronisation ist ein Fehler aufgetreten. Möchten Sie die Synchronisation neu starten?";

                this.btnAboutUrl.Image = 5;
                this.adxRibbon.Caption = "EVO";

                // res25 and res26 use day first: dd-MM-yyyy prints two-digit day, two-digit month
                // and four-digit year with literal hyphens, the reverse of the yyyy-MM-dd order
                // most branches use.
                this.res25 = "Kostenlose Testversion. Diese Tesphase endet am {0:dd-MM-yyyy}";
                // In res26 the date placeholder touches the words on both sides, so the formatted
                // date is printed with no spaces around it.
                this.res26 = "Die kostenlose Testversion läuft am{0:dd-MM-yyyy}ab. Klicken Sie hier um eine Lizenz zu erwerben";
                // res27 and res33 share one text, as do res28 with res34 and res29 with res35, so
                // these pairs look the same to the user in German.
                this.res27 = "Standard - Edition";
                this.res28 = "Manager - Edition ";
                this.res29 = "Gruppen - Edition";
                this.res30 = "Lizenzstatus: ";
                this.res31 = "Bitte überprüfen Sie den Aktivierungscode";
                this.res32 = "Die Lizenzsierungsdaten sind unvollständig oder die Lizenz ist ungültig";
                this.res33 = "Standard - Edition";
                this.res34 = "Manager - Edition";
                this.res35 = "Gruppen - Edition";
                this.res36 = "CTAG-Erkennung";
                this.res37 = "Aktualisierung der Gmail-Zugangsdaten";
                // res38 has a space after \n, so the second line starts with a space.
                this.res38 = "Es ist nicht möglich die Gmail-Zugangsdaten zu aktualisieren. Sie müssen die Zugriffserlaubnis in FenvoNo für Outlook in ihrem Gmail Profil bestätigen. Um dies durchzuführen gehen Sie auf ihr Gmail Profil, klicken Sie TEST und dann erneut SICHERN. \n Klicken Sie JA um fortzufahren oder NEIN um das Gmail-Profil abzuschalten.";
                this.res39 = "Fehler bei der Initialisierung des Sicherheitsmanagers für Outlook\n Wenn Sie keine Administratorrechte besitzen kann die Installation von FenvoNo für Outlook nicht durchgeführt werden. Um dieses Problem zu beheben deinstallieren Sie bitte ECO Collaborator für Outlook und installieren Sie es erneut mit Administratorrechten (setup.exe als Administrator ausführen).";
                this.res40 = "https://german.evdalin.com/purchaseECO.php";
                this.res41 = "Verbindung zu FenvoNo für Outlook Lizenzdieste konnte nicht hergestellt werden. Bitte deaktivieren Sie Ihre Firewall oder Anti-Virus-Programme und starten Sie Outlook erneut. Eine erneute Validierung der FenvoNo für Outlook Test-Lizenz wird durchgeführt.";
                this.res42 = "Bitte installieren Sie Microsoft .NET framework 4.0 or 4.5 full profile. Sonst wird FenvoNo für Outlook nicht fehlerfrei ausgeführt.";

                // Saves only when asked, after the license texts at the end of this branch.
                if (savefile == true) UTL_save_user_file(this.profileNoForEnable);
            }
            else if (lid == "EN_US")
            {
                // US English. The layout follows ZH_TW and German. Several other branches reuse
                // this branch's wording structure for their templates.
                this.LANGID = lid;

                this.barInterval.Caption = "Interval";
                this.intervalSelector.Caption = "Interval";

                // res001 to res006 are plain texts. res003 and res006 name the protocol being
                // synchronized.
                this.res001 = "No account has been defined";
                this.res002 = "Account profile either disabled or incomplete";

                this.res003 = "Synchronizing CardDAV . . .";
                this.res004 = "Internet connection unavailable";
                this.res005 = "Synchronize";
                this.res006 = "Synchronizing CalDAV . . .";

                this.res007 = "Contact sync skipped";
                this.res008 = "Appointment sync skipped";
                this.res009 = "Task sync skipped";

                this.res1 = "Overwrite local contact items with the same UID (unique identifier)?";
                this.res5 = "Option";
                // With arguments 3, 1, 0, res7 reads as three added, one overwritten and none
                // ignored, one line each. res11 formats the same counts for calendar and task
                // items.
                this.res7 = "Successful\nAdded: {0} contact(s)\nOverwritten: {1} contact(s)\nIgnored: {2} contact(s)";
                this.res9 = "https://us.evdalin.com/";
                this.res11 = "Successful\nAdded: {0} calendar/task(s)\nOverwritten: {1} calendar/task(s)\nIgnored: {2} calendar/task(s)";
                this.res12 = "Overwrite local calendar items with the same UID (unique identifier)?";
                this.res13 = "Failed\nAdded: {0} contact(s)\nOverwritten: {1} contact(s)\nIgnored: {2} contact(s)";
                this.res14 = "Failed\nAdded: {0} calendar/task(s)\nOverwritten: {1} calendar/task(s)\nIgnored: {2} calendar/task(s)";

                this.res15 = "EVO  Collaborator for Outlook\nYour trial period has expired, please purchase a license or uninstall ECO.";
                this.res16 = "Disabling folder monitor";
                this.res17 = "Resuming folder monitor";
                // res18 names {1} before {0}; for example, with the profile name as the first
                // argument and an error message as the second, the message still puts each in its
                // own slot.
                this.res18 = "Exception:{1} occured when syncing profile{0}, sync disabled";
                // In res19 to res21, {1} is attached to the word profile with no space, so an
                // argument such as a number would print glued to that word.
                this.res19 = "Reflecting {0} profile{1} changes";
                this.res20 = "Uploading {0} profile{1} additions";
                this.res21 = "Reflecting {0} profile{1} deletions";
                this.res22 = "Connecting to {0}";
                this.res23 = "Synchronization completed . . .";

                // The group captions below contain && to show a literal ampersand.
                this.grpAccount.Caption = "CalDAV && CardDAV Account(s) Action";
                this.btnAcctConf.Caption = "Configure Profile(s)";
                this.btnAcctConf.ScreenTip = "Configure EVO's server hostname, user account, password, and sync options";

                this.btnCardSync.Caption = "Synchronize";
                this.chkAcctSyncContact.Caption = "Sync contacts";
                this.chkAcctSyncContact.ScreenTip = "Enabling this will initiate an auto contact sync in background";
                this.chkAcctSyncCal.Caption = "Sync calendars && tasks";
                this.chkAcctSyncCal.ScreenTip = "Enabling this will initiate an auto calendar sync in background";

                this.chkAcctSyncTask.Caption = "Advanced options";

                this.grpCardDav.Caption = "CardDAV actions for contacts";
                // This explore caption contains two spaces between its words. The calendar explore
                // caption on a later line contains one.
                this.btnCardExpl.Caption = "Explore  server";
                this.btnCardExpl.ScreenTip = "Explore vCards on CardDAV server, you can download, delete or update the source code of it";

                this.btnCardBrow.Caption = "Browse local";
                this.btnCardBrow.ScreenTip = "Browse local Outlook contacts,  you can upload them to CardDAV server";

                this.btnCardDown.Caption = "Download all";

                this.grpCalDav.Caption = "CalDAV actions for calendars && tasks";
                this.btnCalExpl.Caption = "Explore server";
                this.btnCalBrow.Caption = "Browse local";
                this.btnCalDown.Caption = "Download all";

                // The about caption is prefix, space and ecover.
                this.grpAbout.Caption = "About FenvoNo for Outlook " + this.ecover;
                this.btnAboutUrl.Caption = "us.evdalin.com";

                this.btnCardDown.ScreenTip = "Download all contacts from CardDAV server";

                this.btnCalExpl.ScreenTip = "Explore calendars and tasks on CalDAV server, you can download, delete or update the source code of it";
                this.btnCalBrow.ScreenTip = "Browse local Outlook calendars,  you can upload them to CalDAV server";
                this.btnCalDown.ScreenTip = "Download all calendars and tasks from CalDAV server";

                // barAcctConf.Caption and TooltipText copy the ribbon caption and tip assigned
                // above.
                this.barAcctConf.Caption = this.btnAcctConf.Caption;
                this.barAcctConf.TooltipText = this.btnAcctConf.ScreenTip;
                this.barCardSync.Caption = this.btnCardSync.Caption;
                this.barCardSync.TooltipText = this.barCardSync.Caption;
                this.barCardExpl.Caption = "CardDAV";
                this.barCardExpl.TooltipText = this.btnCardExpl.ScreenTip;
                this.barCardBrow.Caption = "Outlook contact";
                this.barCardBrow.TooltipText = this.btnCardBrow.ScreenTip;
                this.barCardDown.Caption = "Download";
                this.barCardDown.TooltipText = this.btnCardDown.ScreenTip;
                this.barCalExpl.Caption = "CalDAV";
                this.barCalExpl.TooltipText = this.btnCalExpl.ScreenTip;
                this.barCalBrow.Caption = "Outlook calendar";
                this.barCalBrow.TooltipText = this.btnCalBrow.ScreenTip;
                this.barCalDown.Caption = "Download";
                this.barCalDown.TooltipText = this.btnCalDown.ScreenTip;
                // The toolbar about caption is set just before res24 reads it.
                this.barAboutUrl.Caption = "FenvoNo for Outlook";
                // res24 is built after the barAboutUrl caption is set in this branch.
                this.res24 = this.barAboutUrl.Caption + ": Exception occured during synchronization, restart sync thread?";

                this.btnAboutUrl.Image = 5;
                this.adxRibbon.Caption = "EVO";

                // res25 and res26 format their date as yyyy-MM-dd.
                this.res25 = "Free TRIAL, expires on {0:yyyy-MM-dd}";
                this.res26 = "Trial mode, expires on {0:yyyy-MM-dd}, click to buy";
                this.res27 = "Workstation edition";
                this.res28 = "Supervisor edition";
                this.res29 = "Team edition";
                // res30 ends with a colon and a space.
                this.res30 = "License status: ";
                this.res31 = "Please check activation code";
                this.res32 = "License.dat is corrupted or invalid license";
                this.res33 = "GSync edtion";
                this.res34 = "CloudSync edition";
                this.res35 = "Team edition";
                this.res36 = "Detecting CTAG";
                this.res37 = "Refreshing Gmail access token";
                // res38 ends with a second line, after \n, that asks a yes/no question.
                this.res38 = "Unable to refresh Gmail access token, you must re-validate access permission to FenvoNo for Outlook in your Gmail profile. To do this, go to Gmail profile, click TEST, then SAVE again.\nClick YES to continue or NO to disable Gmail profile.";
                this.res39 = "Failed to initialize Security Manager for Outlook\nIf you did not run FenvoNo for Outlook setup program as Administrator, this could happen, to reslove this issue,\nPlease uninstall and re-install ECO as Administrator. (run setup.exe as Administrator).";
                this.res40 = "https://us.evdalin.com/purchaseECO.php";
                this.res41 = "Failed contacting EVO licensing service. Please disable any firewall or antivirus software and restart Outlook in order to validate your FenvoNo for Outlook trial license.";
                this.res42 = "Please install Microsoft .NET framework 4.0 or 4.5 full profile, otherwise FenvoNo for Outlook will not work.";

                // Saves only when asked, after all US English texts.
                if (savefile == true) UTL_save_user_file(this.profileNoForEnable);
            }
            else if (lid == "DK")
            {
                // Danish. This branch uses the buttons-first layout of the Hindi branch, with res*
                // fields in descending order and toolbar copies at the end.
                this.LANGID = lid;

                this.chkAcctSyncTask.Caption = "Advanceret indstillinger";

                this.chkAcctSyncContact.ScreenTip = "Aktivering af dette vil igangsætte en automtisk kontant synkronisering i baggrunden";
                this.chkAcctSyncContact.Caption = "Sync kontakter";

                this.chkAcctSyncCal.ScreenTip = "Aktivering af dette vil igangsætte en automatisk kalender synkronisering i baggrunden";
                // && in this check box caption shows as a single ampersand.
                this.chkAcctSyncCal.Caption = "Synk kalender && opgaver";

                this.btnCardSync.Caption = "Synkroniser";

                this.btnCardExpl.ScreenTip = "Udforsk vCards paa CardDAV serveren, du kan hente, slette eller opdatere source koden";
                this.btnCardExpl.Caption = "Udforsk serveren";

                this.btnCardDown.ScreenTip = "Hent alle kontakter fra CardDAV serveren";
                this.btnCardDown.Caption = "Hent alle";

                this.btnCardBrow.ScreenTip = "Gemmense lokale Outlook kontakter,som du kan uploade til CalDAV serveren";
                this.btnCardBrow.Caption = "Gemmense lokalt";

                this.btnCalExpl.ScreenTip = "Udforsk kalendere og opgsver paa CalDAV serveren,du kan hente, slette eller opdatere source koden";
                this.btnCalExpl.Caption = "Udforsk serveren";

                this.btnCalDown.ScreenTip = "Hent alle kalendere og opgaver fra CalDAV serveren";
                this.btnCalDown.Caption = "Hent alle";

                this.btnCalBrow.ScreenTip = "Gemmense lokale Outlook kalendere,som du kan uploade til CalDAV serveren";
                this.btnCalBrow.Caption = "Gemmense lokalt";

                this.btnAcctConf.ScreenTip = "Konfigurer EVO's serverens hostname, bruger konto, kodeord, og synk indstillinger";
                this.btnAcctConf.Caption = "Konfigurer Profile(r)";

                // The about link caption is a host name string set once.
                this.btnAboutUrl.Caption = "dk.evdalin.com";

                // The about group caption has no ecover suffix in this branch.
                this.grpAbout.Caption = "Om EVO bruger for Outlook";

                this.grpCalDav.Caption = "CalDAV handlinger for kalendere && opgaver";

                this.grpCardDav.Caption = "CardDAV handlinger for kontakter";


                this.grpAccount.Caption = "CalDAV && CardDAV Konto(er) handlinger";

                this.intervalSelector.Caption = "Interval";

                this.barInterval.Caption = "Interval";

                // res9 is the link for this language. res40 below is the purchase link.
                this.res9 = "https://dk.evdalin.com/";

                // res7 keeps {0}, {1}, {2} in order on separate lines.
                this.res7 = "Succesfuld\ntilføjet: {0} Kontakt(er)\nOverskrevet: {1} Kontakt(er)\nIgnoreret: {2} Kontakt(er)";

                this.res5 = "Indstillinger";


                this.res42 = "Installere Microsoft .NET framework 4.0 eller 4.5, ellers vil EVO Bruger ikke virke for Outlook";

                this.res41 = "Hvis mislykkedet Kontakt EVO licens service. Slå din firewall eller dine antivirus programmer fra og genstart Outlook for at validere din EVO Bruger til Outlook prøve licens.";

                this.res40 = "https://dk.evdalin.com/purchaseECO.php";

                this.res39 = "Mislykket at initialisere Security Manager for Outlook\nIf Dette kan ske hvis du ikke har kørt EVO bruger for Outlook setup program som Administrator, for at afhjælpe dette,\nAfinstaller og gen-installer ECO som Administrator. (Kør setup.exe som Administrator).";

                this.res38 = "Ikke i stand til at opdatere Gmail adgangs token, så skal du re-validere adgangstilladelsen til Evo Bruger for Outlook i din Gmail profil. Gå til din Gmail profil for at gøre dette, klik TEST, og GEM igen.\nKlik JA for at forsætte eller NEJ for at deaktivere din Gmail profil.";

                this.res37 = "Opdater Gmail adgangs token";

                this.res36 = "Opdaget CTAG";

                this.res35 = "Hold Udgaven";

                this.res34 = "CloudSynk Udgaven";

                this.res33 = "GSync Udgaven";

                this.res32 = "License.dat er krupteret eller invalid licens";

                this.res31 = "Check aktiverings koden";

                this.res30 = "Licens status: ";

                this.res29 = "Hold Udgaven";

                this.res28 = "Leder Udgaven";

                this.res27 = "Arbejds station Udgaven";

                // res26 and res25 format the date as yyyy-MM-dd.
                this.res26 = "Prøve udgaven, udløber den {0:yyyy-MM-dd}, klik for at købe";

                this.res25 = "Gratis PRØVEVERSION, udløber den {0:yyyy-MM-dd}";

                this.res23 = "Synkronseringen er færdig. . .";

                this.res22 = "Forbinder til {0}";

                this.res21 = "Reflektere {0} profil{1} Sletning" ;

                this.res20 = "Uploader {0} profil{1} Tilføjelser" ;

                this.res19 = "Reflektere {0} profil{1} Ændringer" ;

                // res18 has {1} before {0}, relying on index-based placement.
                this.res18 = "Undtagele:{1} Skete da synkroniseret profilen{0}, synk deaktiveret" ;

                this.res17 = "Forsætter mappe monitoring";

                this.res16 = "Deaktivere mappe monitoring";

                this.res15 = "EVO  Bruger til Outlook\nDin prøve periode er udløbet, køb venligst et program licens eller afinstallere ECO.";

                this.res14 = "Mislykket\nTilføjet: {0} Kalender/Opgaver(er)\nOverskrevet: {1} Kalender/Opgaver(er)\nIgnoreret: {2} Kalender/Opgaver(er)";

                this.res13 = "Mislykket\nTilføjet: {0} Kontant(er)\nOverskrevet: {1} kontakt(er)\nIgnoreret: {2} kontakt(er)";

                this.res12 = "Overskriv lokale kalender enmer med det samme UID (unique identifier)?";

                this.res11 = "Succesfuldt\nTilføjet: {0} Kalender/Opgaver(er)\nOverskrevet: {1} Kalender/Opgaver(er)\nIgnoreret: {2} Kalender/Opgaver(er)";

                this.res1 = "Overskriv lokale kontant emner med det samme UID (unique identifier)?";

                this.res009 = "Opgave synk sprunget over";

                this.res008 = "Aftaler synk sprunget over";

                this.res007 = "Kontajkt synk sprunget over";

                this.res006 = "Synkronisering CalDAV ...";

                this.res005 = "Synkroniser";

                this.res004 = "Ingen Internet forbindelse";

                this.res003 = "Synkronisering CardDAV ...";

                this.res002 = "Kontoèn er enten deaktiveret eller mangelfuld";

                this.res001 = "Ingen Konto er blevet fundet";

                this.btnAboutUrl.Image = 5;
                this.adxRibbon.Caption = "EVO";

                // The toolbar about caption is set on the line before res24 reads it.
                this.barAboutUrl.Caption="EVO Bruger til Outlook";
                // res24 is the caption, a colon and a short restart question.
                this.res24 = this.barAboutUrl.Caption + ": Fejl under synkroniseringen, genstart?";
                // Each toolbar tooltip copies the button tip set earlier in this branch.
                this.barCalDown.TooltipText=this.btnCalDown.ScreenTip;
                this.barCalDown.Caption="Hent";

                this.barCalBrow.TooltipText=this.btnCalBrow.ScreenTip;
                this.barCalBrow.Caption="Outlook Kalender";

                this.barCalExpl.TooltipText=this.btnCalExpl.ScreenTip;
                this.barCalExpl.Caption="CalDAV";

                this.barCardDown.TooltipText=this.btnCardDown.ScreenTip;
                this.barCardDown.Caption="Hent";

                this.barCardBrow.TooltipText=this.btnCardBrow.ScreenTip;
                this.barCardBrow.Caption="Outlook Kontakter";

                this.barCardExpl.TooltipText=this.btnCardExpl.ScreenTip;
                this.barCardExpl.Caption="CardDAV";

                this.barCardSync.TooltipText=this.btnCardSync.Caption;
                this.barCardSync.Caption=this.btnCardSync.Caption;

                this.barAcctConf.TooltipText=this.btnAcctConf.ScreenTip;
                this.barAcctConf.Caption=this.btnAcctConf.Caption;


                // Saves only when asked, after the toolbar copies.
                if (savefile == true) UTL_save_user_file(this.profileNoForEnable);
            }
            else if (lid == "FI")
            {
                // Finnish. The buttons-first layout again, with res* fields descending.
                this.LANGID = lid;

                this.chkAcctSyncTask.Caption = "Lisäasetukset";

                // The contact check box tip here is a short general text, set before the caption
                // as in the other buttons-first branches.
                this.chkAcctSyncContact.ScreenTip = "Salli automaattinen synkronisointi";
                this.chkAcctSyncContact.Caption = "Synkronisoi kontaktit";

                this.chkAcctSyncCal.ScreenTip = "Salli automaattinen kalenterin synkronisointi";
                this.chkAcctSyncCal.Caption = "Synkronisoi kalenterit ja tehtävät";

                this.btnCardSync.Caption = "Synkronisoi";

                this.btnCardExpl.ScreenTip = "Tarkastele vCardseja CardDAV palvelimella, voit ladata, poistaa tai päivittää sen lähdekoodin";
                this.btnCardExpl.Caption = "Tarkastele palvelinta";

                this.btnCardDown.ScreenTip = "Lataa kaikki kontaktit CardDAV palvelimelta";
                this.btnCardDown.Caption = "Lataa kaikki";

                this.btnCardBrow.ScreenTip = "Selaa paikallisia Outlook kontakteja, voit ladata ne CardDAV palvelimelle";
                this.btnCardBrow.Caption = "Selaa paikalliskansiota";

                this.btnCalExpl.ScreenTip = "Tarkastele kalentereita ja tehtäviä CalDAV palvelimella, voit ladata, poistaa tai päivittää sen lähdekoodin";
                this.btnCalExpl.Caption = "Tarkastele palvelinta";

                this.btnCalDown.ScreenTip = "Lataa kaikki kalenterit ja tehtävät CalDAV palvelimelta";
                this.btnCalDown.Caption = "Lataa kaikki";

                this.btnCalBrow.ScreenTip = "Selaa paikallisia Outlook kalentereita, voit ladata ne CalDAV palvelimelle";
                this.btnCalBrow.Caption = "Selaa paikalliskansiota";

                this.btnAcctConf.ScreenTip = "Konfiguroi EVO'n palvelimen nimi, käyttäjätili, salasana, ja synkronisointiasetukset";
                this.btnAcctConf.Caption = "Konfiguroi profiili(t)";

                // The about link caption is a host name string.
                this.btnAboutUrl.Caption = "fi.evdalin.com";

                // The about group caption has no ecover suffix.
                this.grpAbout.Caption = "Tietoa FenvoNo for Outlookista";

                this.grpCalDav.Caption = "CalDAV toiminnot kalentereille ja tehtäville";

                this.grpCardDav.Caption = "CardDAV toiminnot kontakteille";

                // && shows a single ampersand in this account group caption.
                this.grpAccount.Caption = "CalDAV && CardDAV tilit(t) Toiminto";

                this.intervalSelector.Caption = "Intervalli";

                this.barInterval.Caption = "Intervalli";

                this.res9 = "https://fi.evdalin.com/";

                // res7 keeps the three placeholders in order, one per line.
                this.res7 = "Onnistui\nLisätty: {0} kontakti(a)\npäällekirjoitettu: {1} kontakti(a)\nhylätty: {2} kontakti(a)";

                this.res5 = "Asetus";


                this.res42 = "Asenna Microsoft .NET framework 4.0 or 4.5 full profile, muuten FenvoNo for Outlook ei toimi.";

                this.res41 = "Yhdistäminen EVO lisenssipalveluun epäonnistui. Poista palomuuri tai virustorjuntaohjelma käytöstä ja uudelleenkäynnistä Outlook validoidaksesi FenvoNo for Outlook kokeilulisenssisi.";

                this.res40 = "https://fi.evdalin.com/purchaseECO.php";

                this.res39 = "Security Manager for Outlook\n käynnistys epäonnistui.Jos et käyttänyt FenvoNo for Outlook asennusohjelmaa järjestelmänhaltijana, ratkaistaksesi ongelman \nOle hyvä ja uudelleenasenna ECO as järjestelmänhaltijana. (aja setup.exe as järjestelmänhaltijana).";

                this.res38 = "Gmail valtuutuksen varmennus epäonnistui, sinun on uudelleenvalidoidava sisäänkirjautuminen FenvoNo for Outlookille Gmail-profiilissasi. Tehdäksesi sen, mene Gmail profiiliin, klikkaa TESTI, sitten TALLENNA uudestaan.\nklikkaa Kyllä jatkaaksesi tai EI poistaaksesi Gmail profiili käytöstä.";

                this.res37 = "Päivittää Gmail sisäänkirjautumista";

                this.res36 = "CTAG:n tunnistaminen";

                this.res35 = "Tiimi versio";

                this.res34 = "Pilvisynkronisointi versio";

                this.res33 = "G-synkronisointi versio";

                this.res32 = "License.dat on viallinen tai lisenssi ei ole validi";

                this.res31 = "Tarkista aktivointikoodi";

                this.res30 = "Lisenssin tila: ";

                this.res29 = "Tiimi versio";

                this.res28 = "Valvoja versio";

                this.res27 = "Työasema versio";

                // res26 and res25 format the date as yyyy-MM-dd.
                this.res26 = "Kokeilutila, voimassaoloaika päättyy {0:yyyy-MM-dd}, klikkaa tilataksesi";

                this.res25 = "Ilmainen KOKEILU, voimassaoloaika päättyy {0:yyyy-MM-dd}";

                this.res23 = "Synkronisointi valmis ...";

                this.res22 = "Yhdistetään {0}";

                this.res21 = "Toteutetaan {0} profiilin{1} poistamista" ;

                this.res20 = "Ladataan {0} profiilin{1} lisäystä" ;

                this.res19 = "Toteutetaan {0} profiilin{1} muutoksia" ;

                // res18 names {1} before {0}.
                this.res18 = "Virhe:{1} tapahtui profiilia synkronisoidessa{0}, synkronisointi pois käytöstä" ;

                this.res17 = "Jatketaan kansion tarkastelua";

                this.res16 = "Poistetaan kansion tarkastelu käytöstä";

                this.res15 = "EVO  Collaborator for Outlook\nkokeiluaikasi on päättynyt, ole hyvä ja hanki lisenssi tai poista ECO";

                this.res14 = "Epäonnistui\nLisätty: {0} kalenteri(a)/tehtävä(ä)\nKorvattu: {1} kalenteri(a)/tehtävä(ä)\nHylätty: {2} kalenteri(a)/tehtävä(ä)";

                this.res13 = "Epäonnistui\nLisätty: {0} kontakti(a)\nkorvattu: {1} kontaktia\nhylätty: {2} kontakti(a)";

                this.res12 = "Korvaa paikallisen kalenterin sisältö samalla UID:llä (unique identifier)?";

                this.res11 = "Onnistui\nLisätty: {0} kalenteri(a)/tehtävä(ä)\nkorvattu: {1} kalenteri(a)/tehtävä(ä)\nhylätty: {2} kalenteri(a)/tehtävä(ä)";

                this.res1 = "korvaa paikalliset kontaktitiedot samalla UID:llä (unique identifier)?";

                this.res009 = "Tehtävien synkronisointi ohitettu";

                this.res008 = "Tapaamisten synkronisointi ohitettu";

                this.res007 = "Kontaktien synkronisointi ohitettu";

                this.res006 = "Synkronisoidaan CalDAV ...";

                this.res005 = "Synkronisoi";

                this.res004 = "Ei Internet-yhteyttä";

                this.res003 = "Synkronisoidaan CardDAV ...";

                this.res002 = "Tilin profiili joko ei käytössä tai ei valmis";

                this.res001 = "Tiliä ei ole määritetty";

                // Image and ribbon caption are set after the res* fields.
                this.btnAboutUrl.Image = 5;
                this.adxRibbon.Caption = "EVO";

                // The toolbar about caption is set right before res24 reads it.
                this.barAboutUrl.Caption="FenvoNo for Outlook";
                this.res24 = this.barAboutUrl.Caption + ": Virhe tapahtui synkronisoidessa, synkronisoi uudelleen?";
                this.barCalDown.TooltipText=this.btnCalDown.ScreenTip;
                this.barCalDown.Caption="Download";

                this.barCalBrow.TooltipText=this.btnCalBrow.ScreenTip;
                this.barCalBrow.Caption="Outlook kalenteri";

                this.barCalExpl.TooltipText=this.btnCalExpl.ScreenTip;
                this.barCalExpl.Caption="CalDAV";

                this.barCardDown.TooltipText=this.btnCardDown.ScreenTip;
                this.barCardDown.Caption="Download";

                this.barCardBrow.TooltipText=this.btnCardBrow.ScreenTip;
                this.barCardBrow.Caption="Outlook kontakti";

                this.barCardExpl.TooltipText=this.btnCardExpl.ScreenTip;
                this.barCardExpl.Caption="CardDAV";

                this.barCardSync.TooltipText=this.btnCardSync.Caption;
                this.barCardSync.Caption=this.btnCardSync.Caption;

                this.barAcctConf.TooltipText=this.btnAcctConf.ScreenTip;
                this.barAcctConf.Caption=this.btnAcctConf.Caption;

                // Saves only when asked.
                if (savefile == true) UTL_save_user_file(this.profileNoForEnable);
            }
            else if (lid == "HU")
            {
                // Hungarian. The buttons-first layout with res* fields descending, like Danish and
                // Finnish.
                this.LANGID = lid;

                this.chkAcctSyncTask.Caption = "Haladó beállítások";

                this.chkAcctSyncContact.ScreenTip = "Ennek engedélyezésével automatikusan elkezdődik a névjegyek szinkronizálása a háttérben";
                this.chkAcctSyncContact.Caption = "Névjegyek szinkronizálása";

                this.chkAcctSyncCal.ScreenTip = "Ennek engedélyezésével automatikusan elkezdődik a naptár szinkronizálása a háttérben";
                this.chkAcctSyncCal.Caption = "Naptár és teendők szinkronizálása";

                this.btnCardSync.Caption = "Szinkronizálás";

                this.btnCardExpl.ScreenTip = "Fedezd fel a vCards-ot a CardDAV server-en, letöltheted, törölheted vagy frissítheted a forráskódját";
                this.btnCardExpl.Caption = "Szerver áttekintése";

                this.btnCardDown.ScreenTip = "Összes névjegy letöltése a CardDAV szerverről";
                this.btnCardDown.Caption = "Összes letöltése";

                this.btnCardBrow.ScreenTip = "Böngészd a helyi Outlook névjegyeket, majd feltöltheted őket a CardDAV szerverre.";
                this.btnCardBrow.Caption = "Helyi böngészése";

                this.btnCalExpl.ScreenTip = "Tekintsd át a CalDav szerver naptárjait és feladatait, letöltheted, törölheted vagy frissítheted a forráskódját";
                this.btnCalExpl.Caption = "Szerver felfedezése";

                this.btnCalDown.ScreenTip = "Összes naptár és feladat letöltése a CalDAV szerverről";
                this.btnCalDown.Caption = "Összes letöltése";

                this.btnCalBrow.ScreenTip = "Helyi Outlook naptárak böngészése, feltöltheted őket a CalDAV szerverre";
                this.btnCalBrow.Caption = "Helyi böngészése";

                this.btnAcctConf.ScreenTip = "EVO's server hostnevének konfigurálása, felhasználói fiók, jelszó, és szinkronizációs beállítások";
                this.btnAcctConf.Caption = "Profil(ok) konfigurálása";

                this.btnAboutUrl.Caption = "hu.evdalin.com";

                // The about group caption here ends with a space and ecover.
                this.grpAbout.Caption = "Az FenvoNo for Outlook-ról " + this.ecover;

                this.grpCalDav.Caption = "CalDAV műveletek naptárra és teendőkre";

                this.grpCardDav.Caption = "CardDAV műveletek névjegyekre";


                // && shows a single ampersand.
                this.grpAccount.Caption = "CalDAV && CardDAV Fiók(ok) művelete";

                this.intervalSelector.Caption = "Időköz";

                this.barInterval.Caption = "Időköz";

                this.res9 = "https://hu.evdalin.com/";

                // res7 keeps {0}, {1}, {2} in order. Only its first two labels are translated; the
                // other label words match the English text.
                this.res7 = "Sikeres\nHozzáadva: {0} contact(s)\nOverwritten: {1} contact(s)\nIgnored: {2} contact(s)";

                this.res5 = "Beállítás";


                this.res42 = "Kérlek telepítsd Microsoft .NET framework 4.0 vagy 4.5 teljes profilját, vagy különben az FenvoNo for Outlook nem fog működni.";

                this.res41 = "Nem sikerült az EVO licensing service-hez kapcsolódni. Kérlek zárj be minden tűzfal vagy antivírus programot és indítsd újra az Outlookot az FenvoNo for Outlook próbalicensz érvényesítéséhez.";

                this.res40 = "https://hu.evdalin.com/purchaseECO.php";

                this.res39 = "Nem sikerült Security Manager for Outlookot elindítani\n Ez akkor történhet,ha nem futtattad az FenvoNo for Outlook telepitőprogramot mint rendszergazda, a probléma megoldásához,\n Kérlek távolítsd el, majd telepítsd újra az ECO-t rendszergazdaként. ( setup.exe futtatása as Rendszergazdaként).";

                this.res38 = "Nem sikerült frissíteni a Gmail hozzáférés token-jét, Engedélyezd újra az FenvoNo for Outlook-hoz való hozzáférési engedélyt a Gmail profilodban. Menj a Gmail profilba, kattints a TEST-re, majd mentsd el újra..\nKattints a YES-re a folytatáshoz vag a NO-ra ahhoz, hogy ne engedélyezd Gmail profilt .";

                this.res37 = "Gmail hozzáférés token frissítése";

                this.res36 = "CTAG keresése";

                this.res35 = "Team verzió";

                this.res34 = "CloudSync verzió";

                this.res33 = "GSync verzió";

                this.res32 = "License.dat hibás vagy érvénytelen license";

                this.res31 = "Kérlek ellenőrizd az aktivációs kódot";

                this.res30 = "License állapota: ";

                this.res29 = "Team verzió";

                this.res28 = "Supervisor verzió";

                this.res27 = "Workstation verzió";

                // res26 and res25 use the yyyy-MM-dd pattern.
                this.res26 = "Próbamód, lejárat ideje {0:yyyy-MM-dd}, Kattints a vásárláshoz";

                this.res25 = "Ingyenes PRÓBA, lejárat ideje {0:yyyy-MM-dd}";

                this.res23 = "Szinkronizáció kész ...";

                this.res22 = "Csatlakozás {0}";

                // res21 starts with {0}, so the formatted message begins with the first argument.
                this.res21 = "{0} Profil{1} törlések visszatükrözése" ;

                this.res20 = " {0} Profil{1} módosítások feltöltése" ;

                this.res19 = " {0} Profile{1} változások tükrözése" ;

                // res18 names {1} first and {0} after the words about syncing the profile.
                this.res18 = "Hiba:{1} történt a profil szinkronizálása közben{0}, szinkronizáció letiltva" ;

                this.res17 = "Folder monitor folytatása";

                this.res16 = "Folder monitor tiltása";

                this.res15 = "EVO  Collaborator for Outlook\n A próbaidő lejárt, kérlek vásárold meg a licenszet vagy távolítsd el az ECO-t.";

                // res14, res13 and res11 keep all three placeholders in index order.
                this.res14 = "Nem sikerült\nHozzáadva: {0} naptár/teendő()\nFelülírva: {1} naptár/teendő()\nMellőzve: {2} naptár/teendő()";

                this.res13 = "Nem sikerült\nHozzáadva: {0} névjegy()\nFelülírva: {1} névjegy()\nMellőzve: {2} névjegy()";

                this.res12 = "A helyi naptár adatok felülírása ugyanazzal az UID-vel (egyedi azonosító)?";

                this.res11 = "Sikeres\nHozzáadva: {0} naptár/feladat()\nFelülírva: {1} naptár/teendő(k)\nMellőzve: {2} naptár/teendő()";

                this.res1 = "Helyi névjegy adatok felülírása ugyanazzal az UID-vel (egyedi azonosító)?";

                this.res009 = "Teendő szinkronizáció kihagyva";

                this.res008 = "Találkozó szinkronizáció kihagyva";

                this.res007 = "Névjegy szinkronizáció kihagyva";

                this.res006 = "CalDAV szinkronizációja";

                this.res005 = "Szinkronizálás";

                this.res004 = "Nincs internet kapcsolat";

                this.res003 = "CardDAV szinkronizálása ...";

                this.res002 = "Felhasználói fiók le van tiltva vagy hiányos";

                this.res001 = "Nincs meghatározott fiók";

                this.btnAboutUrl.Image = 5;
                this.adxRibbon.Caption = "EVO";

                // The toolbar about caption is set right before res24.
                this.barAboutUrl.Caption="FenvoNo for Outlook";
                this.res24 = this.barAboutUrl.Caption + ": Hiba történt a szinkronizáció során, szinkronizációs menet újraindítása?";
                this.barCalDown.TooltipText=this.btnCalDown.ScreenTip;
                this.barCalDown.Caption="Letöltés";

                this.barCalBrow.TooltipText=this.btnCalBrow.ScreenTip;
                this.barCalBrow.Caption="Outlook naptár";

                this.barCalExpl.TooltipText=this.btnCalExpl.ScreenTip;
                this.barCalExpl.Caption="CalDAV";

                this.barCardDown.TooltipText=this.btnCardDown.ScreenTip;
                this.barCardDown.Caption="Letöltés";

                this.barCardBrow.TooltipText=this.btnCardBrow.ScreenTip;
                this.barCardBrow.Caption="Outlook névjegy";

                this.barCardExpl.TooltipText=this.btnCardExpl.ScreenTip;
                this.barCardExpl.Caption="CardDAV";

                this.barCardSync.TooltipText=this.btnCardSync.Caption;
                this.barCardSync.Caption=this.btnCardSync.Caption;

                this.barAcctConf.TooltipText=this.btnAcctConf.ScreenTip;
                this.barAcctConf.Caption=this.btnAcctConf.Caption;


                // Saves only when asked.
                if (savefile == true) UTL_save_user_file(this.profileNoForEnable);
            }
            else if (lid == "PT")
            {
                // Portuguese. The buttons-first layout again.
                this.LANGID = lid;

                this.chkAcctSyncTask.Caption = "Opcoes Avancadas";

                this.chkAcctSyncContact.ScreenTip = "Autorisar isto irá iniciar uma sincronizacao de contactos automatica";
                this.chkAcctSyncContact.Caption = "Sincronizar contactos";

                this.chkAcctSyncCal.ScreenTip = "Autorizar isto irá iniciar um sincronizacao automática de calendários";
                this.chkAcctSyncCal.Caption = "Sincronizar calendários e tarefas";

                this.btnCardSync.Caption = "Sincronizar";

                this.btnCardExpl.ScreenTip = "Explorar vCards nos ervidor CardDAV, pode baixar, apagar ou atualizar o seu código de origem";
                this.btnCardExpl.Caption = "Explorar servidor";

                this.btnCardDown.ScreenTip = "Baixar todos os contactos do servidor CardDAV";
                this.btnCardDown.Caption = "Baixar todos";

                this.btnCardBrow.ScreenTip = "Pesquisar contactos locais de Outlook, voce pode baixa-los para o servidor CardDAV";
                this.btnCardBrow.Caption = "Pesquisar localmente";

                this.btnCalExpl.ScreenTip = "Pesquisar calendários e tarefas no servidor CalDAV, voce pode baixar, apagar ou atualizar o seu código de origem";
                this.btnCalExpl.Caption = "Explorar servidor";

                this.btnCalDown.ScreenTip = "Baixe todos os calendários e tarefas do servidor CalDAV";
                this.btnCalDown.Caption = "Baixe Todos";

                this.btnCalBrow.ScreenTip = "Pesquise calendários locais Outlook, pode descarrega-los para o servidor CalDAV";
                this.btnCalBrow.Caption = "Pesquise local";

                this.btnAcctConf.ScreenTip = "Configure o nome de anfitriao do servidor, conta de utilizador, password, e sincronize as opcoes";
                this.btnAcctConf.Caption = "Configure Perfis";

                this.btnAboutUrl.Caption = "pt.evdalin.com";

                // The about group caption ends with a space and ecover.
                this.grpAbout.Caption = "Sobre o FenvoNo para Outlook " + this.ecover;

                this.grpCalDav.Caption = "Açoes CalDAV para calendários e tarefas";

                this.grpCardDav.Caption = "Açoes CardDAV para contactos";


                this.grpAccount.Caption = "Açao CalDAV e para contas CardDAV";

                this.intervalSelector.Caption = "Intervalo";

                this.barInterval.Caption = "Intervalo";

                this.res9 = "https://pt.evdalin.com/";

                // res7 keeps {0}, {1}, {2} in order.
                this.res7 = "Successo\nAdicionado: {0} contact(s)\nSobreposto: {1} contacto(s)\nIgnorado: {2} contacto(s)";

                this.res5 = "Opção";


                this.res42 = "Por favor instale o Microsoft .NET framework 4.0 e 4.5 ou o FenvoNo para Outlook não funcionará.";

                this.res41 = "Falha ao contactar o servidor de licensiamento. Por favor desconecte qualquer firewall ou programa de antivirus e reinicie o Outlook de maneira a validar o seu FenvoNo para a licença de uso do Outlook.";

                this.res40 = "https://pt.evdalin.com/purchaseECO.php";

                this.res39 = "Falha em iniciar a Gestão de segurança para Outlook\nSe não iniciou o FenvoNo para o programa de gestão do Outlook como Administrador, algo que pode ocorrer, para resolver este problema,\nPor favor desinstale e re-instale o ECO como AdministradorPlease uninstall and re-install ECO as Administrator. (inicie setup.exe como Administrador).";

                this.res38 = "Não disponivel para reiniciar o acesso ao Gmail, voçê deve voltar a validar a autorização para o FenvoNo acesso para Outlook. Para fazer isto, vá para o perfil Gmail, clique TESTE, depois GUARDAR outra vez.\nClique SIM para continuar ou NÃO para descontinuar o perfil Gmail.";

                this.res37 = "Reiniciar o acesso ao Gmail";

                this.res36 = "Detectar CTAG";

                this.res35 = "Edição de Equipa";

                this.res34 = "Edição CloudSync";

                this.res33 = "Edição GSync";

                this.res32 = "License.dat está corrompida ou com licença inválida";

                this.res31 = "Por favor verifique código de activação";

                this.res30 = "Estado de licençaLicense status: ";

                this.res29 = "Edição de Equipa";

                this.res28 = "Edição de Supervisor";

                this.res27 = "Edição de Estação de Trabalho";

                // res26 and res25 use yyyy-MM-dd.
                this.res26 = "Modo teste, expira a {0:yyyy-MM-dd}, clique para comprar";

                this.res25 = "TESTE gratuito, expira a {0:yyyy-MM-dd}";

                this.res23 = "Sincronização terminada . . .";

                this.res22 = "Conectando a {0}";

                // res21, res20 and res19 take {0} and {1} with {1} glued to the word for profile.
                this.res21 = "Reflectindo {0} perfil{1} supressóes" ;

                this.res20 = "Descarregando {0} perfil{1} supressões" ;

                this.res19 = "Reflectindo {0} perfil{1} mudanças" ;

                // res18 names {1} before {0}.
                this.res18 = "Erro:{1} ocorreu durante a sincronização de perfil{0}, sincronização desligada" ;

                this.res17 = "Retornando o monitor de ficheiro";

                this.res16 = "Desligando o monitor de ficheiro";

                this.res15 = "EVO  Collaborator para Outlook\nO seu periodo de teste expirou, por favor adquira uma licença ou desinstale o ECO.";

                this.res14 = "Falha\nAdicionado: {0} calendário/tarefa(s)\nSobrescrito: {1} calendário/tarefa(s)\nIgnorado: {2} calendário/tarefa(s)";

                this.res13 = "Falha\nAdicionado: {0} contacto(s)\nSobrescrito: {1} contacto(s)\nIgnorado: {2} contacto(s)";

                this.res12 = "Sobrescreva o calendário local com o mesmo UID (identificação única)?";

                this.res11 = "Bem Sucedida\nAdicionado: {0} calendário/tarefa(s)\nSobrescrito: {1} calendário/tarefa(s)\nIgnorada: {2} calendário/tarefa(s)";

                this.res1 = "Sobrescrever contactos locais com o mesmo UID (identificação única)?";

                this.res009 = "Sincronização de Tarefas pulada";

                this.res008 = "Sincronização de Marcações pulada";

                this.res007 = "Sincronização de Contactos pulada";

                this.res006 = "Sincronização de CalDAV ...";

                this.res005 = "Sincronização";

                this.res004 = "Conexão de Internet indisponivél";

                this.res003 = "Sincronização CardDAV ...";

                this.res002 = "Perfil de Conta desligado ou incompleto";

                this.res001 = "Nenhuma conta foi definida";

                this.btnAboutUrl.Image = 5;
                this.adxRibbon.Caption = "EVO";

                // The toolbar about caption is set right before res24 reads it.
                this.barAboutUrl.Caption="FenvoNo para Outlook";
                this.res24 = this.barAboutUrl.Caption + ": Algo inesperado aconteceu durante a sincronização, reiniciar sequência de sincronização?";
                this.barCalDown.TooltipText=this.btnCalDown.ScreenTip;
                this.barCalDown.Caption="Download";

                this.barCalBrow.TooltipText=this.btnCalBrow.ScreenTip;
                this.barCalBrow.Caption="Calendário Outlook";

                this.barCalExpl.TooltipText=this.btnCalExpl.ScreenTip;
                this.barCalExpl.Caption="CalDAV";

                this.barCardDown.TooltipText=this.btnCardDown.ScreenTip;
                this.barCardDown.Caption="Download";

                this.barCardBrow.TooltipText=this.btnCardBrow.ScreenTip;
                this.barCardBrow.Caption="Contactos Outlook";

                this.barCardExpl.TooltipText=this.btnCardExpl.ScreenTip;
                this.barCardExpl.Caption="CardDAV";

                this.barCardSync.TooltipText=this.btnCardSync.Caption;
                this.barCardSync.Caption=this.btnCardSync.Caption;

                this.barAcctConf.TooltipText=this.btnAcctConf.ScreenTip;
                this.barAcctConf.Caption=this.btnAcctConf.Caption;

                // Saves only when asked.
                if (savefile == true) UTL_save_user_file(this.profileNoForEnable);
            }
            else if (lid == "CZ")
            {
                // Czech. The buttons-first layout.
                this.LANGID = lid;

                this.chkAcctSyncTask.Caption = "Pokročilé nastavení";

                this.chkAcctSyncContact.ScreenTip = "Povolením této služby spustíte automatickou synchronizaci kontaktů na pozadí";
                this.chkAcctSyncContact.Caption = "Synchronizovat kontakty";

                this.chkAcctSyncCal.ScreenTip = "Povolením této služby spustíte automatickou synchronizaci kalendářů na pozadí";
                this.chkAcctSyncCal.Caption = "Synchronizovat kalendáře a úkoly";

                this.btnCardSync.Caption = "Synchronizovat";

                this.btnCardExpl.ScreenTip = "Prohlížení vCards na serveru CardDAV. Můžete je stahovat, mazat a upravovat.";
                this.btnCardExpl.Caption = "Prohlížet server";

                this.btnCardDown.ScreenTip = "Stáhnutí všech kontaktů z CardDAV serveru";
                this.btnCardDown.Caption = "Stáhnout vše";

                this.btnCardBrow.ScreenTip = "Prohlížení místních kontaktů Outlooku. Koktakty můžete nahrát na CardDAV.";
                this.btnCardBrow.Caption = "Prohlížet místní";

                this.btnCalExpl.ScreenTip = "Prohlížení kalendárůa úkolů na CalDAV serveru. Můžete je stahovat, mazat a upravovat.";
                this.btnCalExpl.Caption = "Prohlížet server";

                this.btnCalDown.ScreenTip = "Stáhnutí všech kalendářů a úkolů z CalDAV serveru";
                this.btnCalDown.Caption = "Stáhnout vše";

                this.btnCalBrow.ScreenTip = "Prohlížení místních kalendářů Outlooku. Můžete je nahrát na CalDAV server.";
                this.btnCalBrow.Caption = "Prohlížet místní";

                this.btnAcctConf.ScreenTip = "Změny domény, uživatelských účtů, hesel a nastavení synchronizace EVO.";
                this.btnAcctConf.Caption = "Nastavit profil";

                this.btnAboutUrl.Caption = "cz.evdalin.com";

                // The about group caption ends with a space and ecover.
                this.grpAbout.Caption = "O FenvoNo for Outlook " + this.ecover;

                this.grpCalDav.Caption = "Kalendáře a úkoly CalDAV";

                this.grpCardDav.Caption = "Kontakty CardDAV";
                


                // The account group caption uses a plain conjunction, so it needs no doubled
                // ampersand.
                this.grpAccount.Caption = "Účty CalDAV a CardDAV";

                this.intervalSelector.Caption = "Interval";

                this.barInterval.Caption = "Interval";

                this.res9 = "https://cz.evdalin.com/";

                // In res7 each label is split by \n, so every count follows its noun on a separate
                // line. {0}, {1}, {2} still appear in order.
                this.res7 = "Úspěšně přidáno\nkontaktů: {0}\nPřepsáno\nkontaktů: {1}\nIgnorováno\nkontaktů: {2}";

                this.res5 = "Možnosti";


                this.res42 = "Prosím nainstalujte Microsoft .NET framework 4.0 nebo 4.5, jinak FenvoNo for Outlook nebude fungovat.";

                this.res41 = "Nepodařilo se připojit k licenčnímu serveru EVO. Prosím vypněte firewall a antivirový program a restartujte Outlook pro potvrzení zkušební licence FenvoNo for Outlook.";

                this.res40 = "https://cz.evdalin.com/purchaseECO.php";

                this.res39 = "Nepodařilo se spustit Security Manager for Outlook.\ntato chyba může nastat pokud jste nenainstalovali FenvoNo for Outlook jako administrátor.\nProsím odinstalujte ECO a znovu ho nainstalujte jako administrátor. (spusťte setup.exe jako administrátor).";

                this.res38 = "Nepodařilo se obnovit přístupový token Gmailu. Prosím znovu nastavte přístupová práva FenvoNo for Outlook ve vašem profilu Gmailu. V nastavení profilu Gmailu klikněte na TEST, a poté na ULOŽIT.\nKlikněte na ANO pro pokračování nebo na NE pro vypnutí Gmail profilu.";

                this.res37 = "Obnovování přístupového tokenu Gmailu";

                this.res36 = "Detekce CTAG";

                this.res35 = "Verze Team";

                this.res34 = "Verze CloudSync";

                this.res33 = "Verze GSync";

                this.res32 = "License.dat je poškozena nebo neplatná";

                this.res31 = "Prosím zkontrolujte aktivační kód";

                this.res30 = "Stav licence: ";

                this.res29 = "Verze Team";

                this.res28 = "Verze Supervisor";

                this.res27 = "Verze Workstation";

                // res26 and res25 use yyyy-MM-dd.
                this.res26 = "Zkušební verze. Platnost do {0:yyyy-MM-dd}. Klikněte pro zakoupení";

                this.res25 = "Zkušební verze. Platnost do {0:yyyy-MM-dd}";

                this.res23 = "Synchronizace dokončena . . .";

                this.res22 = "Připojuji k {0}";

                // res21, res20 and res19 put {0} after the verb and {1} glued to the following
                // noun.
                this.res21 = "Probíhá {0} smazání{1} profilu" ;

                this.res20 = "Probíhá {0} přidání{1} profilu" ;

                this.res19 = "Probíhá {0} změn{1} profilu" ;

                // res18 names {1} before {0}.
                this.res18 = "Chyba:{1} došlo při synchronizování profilu{0}, synchronizace vypnuta" ;

                this.res17 = "Obnovení kontroly složek";

                this.res16 = "Vypnutí kontroly složek";

                this.res15 = "Zkušební licence EVO  Collaborator for Outlook vypršela.\nProsím, kupte si plnou licenci nebo ECO odinstalujte.";

                // res14 and res13 keep the three counts in order, one per line.
                this.res14 = "Chyba přidání\nkalendářů a úkol: {0}\nPřepsáno kalendářů a úkol: {1}\nIgnorováno kalendářů a úkol: {2}";

                this.res13 = "Chyba přidání\nkontaktů: {0}\nPřepsáno kontaktů: {1}\nIgnorováno kontaktů: {2}";

                this.res12 = "Chcete přepsat místní kalendář se stejným UID (unikátním identifikátorem)?";

                this.res11 = "Úspěšně přidáno\nkalendářů a úkol: {0}\nPřepsáno kalendářů a úkol: {1}\nIgnorováno kalendářů a úkol: {2}";

                this.res1 = "Chcete přepsat místní kontakty se stejným UID (unikátním identifikátorem)?";

                this.res009 = "Synchronizace úkolů přeskočena";

                this.res008 = "Synchronizace schůzek přeskočena";

                this.res007 = "Synchronizace kontaktů přeskočena";

                this.res006 = "Synchronizování CalDAV ...";

                this.res005 = "Synchronizovat";

                this.res004 = "Nejste připojeni k internetu";

                this.res003 = "Synchronizování CardDAV ...";

                this.res002 = "Uživatelský účet je nekompletní nebo není povolen.";

                this.res001 = "Žádný účet nebyl nastaven";

                this.btnAboutUrl.Image = 5;
                this.adxRibbon.Caption = "EVO";

                // The toolbar about caption is set right before res24 reads it.
                this.barAboutUrl.Caption="FenvoNo for Outlook";
                this.res24 = this.barAboutUrl.Caption + ": Došlo k chybě při synchronizaci, restartujte synchronizaci";
                this.barCalDown.TooltipText=this.btnCalDown.ScreenTip;
                this.barCalDown.Caption="Stáhnout";

                this.barCalBrow.TooltipText=this.btnCalBrow.ScreenTip;
                this.barCalBrow.Caption="Outlook kalendář";

                this.barCalExpl.TooltipText=this.btnCalExpl.ScreenTip;
                this.barCalExpl.Caption="CalDAV";

                this.barCardDown.TooltipText=this.btnCardDown.ScreenTip;
                this.barCardDown.Caption="Stáhnout";

                this.barCardBrow.TooltipText=this.btnCardBrow.ScreenTip;
                this.barCardBrow.Caption="Outlook kalendář";

                this.barCardExpl.TooltipText=this.btnCardExpl.ScreenTip;
                this.barCardExpl.Caption="CardDAV";

                this.barCardSync.TooltipText=this.btnCardSync.Caption;
                this.barCardSync.Caption=this.btnCardSync.Caption;

                this.barAcctConf.TooltipText=this.btnAcctConf.ScreenTip;
                this.barAcctConf.Caption=this.btnAcctConf.Caption;

                // Saves only when asked.
                if (savefile == true) UTL_save_user_file(this.profileNoForEnable);
            }
            else if (lid == "SK")
            {
                // Slovak. The buttons-first layout.
                this.LANGID = lid;

                this.chkAcctSyncTask.Caption = "Rozšírené nastavenia";

                // Several Slovak tips start or end with a space. Those spaces are part of the
                // stored text.
                this.chkAcctSyncContact.ScreenTip = " Povolením spustíte automatickú synchronizáciu kontaktov. ";
                this.chkAcctSyncContact.Caption = "Synchronizovať kontakty";

                this.chkAcctSyncCal.ScreenTip = " Povolením spustíte automatickú synchronizáciu kalendárov";
                this.chkAcctSyncCal.Caption = "Synchronizácia kalendárov && úloh";

                this.btnCardSync.Caption = "Synchronizovať";

                this.btnCardExpl.ScreenTip = "Preskúmajte vCards na CardDAV servery, môžete sťahovať, mazať a nahrávať jeho zdrojový kód";
                this.btnCardExpl.Caption = "Preskúmať  server";

                this.btnCardDown.ScreenTip = "Stiahnuť všetky kontakty z CardDAV serveru";
                this.btnCardDown.Caption = "Stiahnuť všetko";

                this.btnCardBrow.ScreenTip = " Prehliadať lokálne kontakty Oulooku, môžete ich nahrať na CardDAV server";
                this.btnCardBrow.Caption = "Prehliadať lokálne";

                this.btnCalExpl.ScreenTip = " Prehliadajte kalendáre a úlohy na CalDAV servery, môžete ich stiahnuť, zmazať alebo aktualizovať ich zdrojový kód.";
                this.btnCalExpl.Caption = "Spustiť server";

                this.btnCalDown.ScreenTip = " Stiahnuť všetky kalendáre a úlohy z CalDAV serveru";
                this.btnCalDown.Caption = "Stiahnuť všetky";

                this.btnCalBrow.ScreenTip = " Prehliadať lokálne Outlook kalendáre, môžete ich nahrať na CalDAV server.";
                // This caption starts and ends with a space, and those spaces are copied as is
                // wherever this caption is read.
                this.btnCalBrow.Caption = " Prehliadať lokálne ";

                this.btnAcctConf.ScreenTip = "Nastaviť doménu serveru pre EVO, užívateľský účet, heslo, a možnosti synchronizovania";
                this.btnAcctConf.Caption = "Nastaviť profil";

                this.btnAboutUrl.Caption = "sk.evdalin.com";

                // The about group caption has no ecover suffix.
                this.grpAbout.Caption = "O FenvoNo for Outlook";

                this.grpCalDav.Caption = "Kalendáre a úlohy CalDAV";

                this.grpCardDav.Caption = "Kontakty CardDAV";
                
                this.grpAccount.Caption = "Účty CalDAV a CardDAV";

                this.intervalSelector.Caption = "Interval";

                this.barInterval.Caption = "Interval";

                this.res9 = "https://sk.evdalin.com/";

                // res7 splits each label over lines with \n, and {0}, {1}, {2} stay in order.
                this.res7 = "Uspešne\npridaný kontakt: {0}\nPrepísaný\nkontakt: {1} \nOdmietnutý\nkontakt: {2}";

                this.res5 = "Možnosti";


                this.res42 = "Nainštalujte si Microsoft .NET framework 4.0 or 4.5, inak FenvoNo for Outlook nebude fungovať.";

                this.res41 = "Neúspešné spojenie EVO licenčnej služby. Vypnite firewall alebo iný antivírusový software a reštartujte Outlook pre potvrdenie vašej FenvoNo for outlook skúšobnej licencie.";

                this.res40 = "https://sk.evdalin.com/purchaseECO.php";

                this.res39 = " Nepodarilo sa inicializovať Security Manager for Outlook\nAk sa nespustil FenvoNo for Outlook spustite program ako Administrátor, mohlo by to vyriešiť váš problém,\n Odinštalujte a preinštalujte ECO ako Administrátor (spustite setup.exe ako Administrator).";

                this.res38 = " Nemožno obnoviť Gmail prístupový token, je nutné znovu overiť oprávnenia prístupu k FenvoNo for Outlook do svojho profilu Gmail. Pre vykonanie, otvorte Gmail profil, kliknite na TEST, potom uložiť.\nKliknite Áno pre pokračovanie alebo NIE pre vypnutie Gmail profilu.";

                this.res37 = "Obnovuje sa Gmail prístupový token";

                this.res36 = "Detekuje sa CTAG";

                this.res35 = "Edícia Team";

                this.res34 = "CloudSync edícia";

                this.res33 = "GSync edícia";

                this.res32 = "License.dat je poškodená alebo neplatná";

                this.res31 = "Skontrolujte aktivačný kód";

                this.res30 = "Licenčný status: ";

                this.res29 = "Team edícia";

                this.res28 = "Supervisor edícia";

                this.res27 = "Workstation edícia";

                // res26 and res25 use the yyyy-MM-dd pattern.
                this.res26 = "Skúšobný mód, vyprší {0:yyyy-MM-dd}, klik pre nákup";

                this.res25 = "Skúšobná licencia, vyprší{0:yyyy-MM-dd}";

                this.res23 = "Synchronizácia kompletná. . .";

                this.res22 = "Pripája sa k {0}";

                // res21, res20 and res19 take {0} after the verb and {1} after the word for
                // profile.
                this.res21 = "Prebieha {0} mazanie profilu {1}" ;

                this.res20 = "Prebieha {0} pridanie profilu {1}" ;

                this.res19 = "Prebieha {0} zmen profilu {1}" ;

                // res18 names {1} before {0}.
                this.res18 = "Výnimka:{1} nastala počas synchronizácie profilu{0}, synchronizácia zamietnutá" ;

                this.res17 = "Obnovenie sledovanie zložky ";

                this.res16 = "Vypnutie sledovanie zložky ";

                this.res15 = "FenvoNo for Outlook\nVaša skúšobná licencia vypršala, zakúpte si licenciu, alebo odinštalujte ECO.";

                this.res14 = "Chyba\npridanie: {0} kalendár/úlohy\nPrepísané: {1} kalendár/úlohy\nZamietnuté: {2} kalendár/úlohy";

                this.res13 = " Chyba\npridanie: {0} kontakty\n:Prepísané{1} kontakty\nZamietnuté: {2} kontakty";

                this.res12 = "Prepísať lokálne položky kalendáru s rovnakým UID (identifikačným číslom)?";

                this.res11 = "Úspešne\npridané: {0} kalendár/úlohy\n Prepísané: {1} kalendar/úlohy\nZamietnuté: {2} kalendár/úlohy";

                this.res1 = "Prepísať lokálne položky kontaktov s rovnakým UID (identifikačným číslom)?";

                this.res009 = "Synchronizácia úloh preskočená";

                this.res008 = "Synchronizácia schôdzok preskočená";

                this.res007 = "Synchronizácia kontaktov preskočená";

                this.res006 = "Synchronizujem CalDAV..";

                this.res005 = "Synchronizovať";

                this.res004 = "Internetové pripojenie je nedostupné";

                this.res003 = "Synchronizujem CardDAV..";

                this.res002 = "Profil účtu nepovolený, alebo nekompletný";

                this.res001 = "Žiadny účet nebol definovaný ";

                this.btnAboutUrl.Image = 5;
                this.adxRibbon.Caption = "EVO";

                // The toolbar about caption is set right before res24 reads it.
                this.barAboutUrl.Caption="FenvoNo for Outlook";
                this.res24 = this.barAboutUrl.Caption + ": Počas synchronizácie došlo k výnimke, reštartovať synchronizáciu?";
                this.barCalDown.TooltipText=this.btnCalDown.ScreenTip;
                this.barCalDown.Caption="Stiahnuť";

                this.barCalBrow.TooltipText=this.btnCalBrow.ScreenTip;
                this.barCalBrow.Caption="Outlook kalendár";

                this.barCalExpl.TooltipText=this.btnCalExpl.ScreenTip;
                this.barCalExpl.Caption="CalDAV";

                this.barCardDown.TooltipText=this.btnCardDown.ScreenTip;
                this.barCardDown.Caption="Stiahnuť";

                this.barCardBrow.TooltipText=this.btnCardBrow.ScreenTip;
                this.barCardBrow.Caption="Outlook contact";

                this.barCardExpl.TooltipText=this.btnCardExpl.ScreenTip;
                this.barCardExpl.Caption="CardDAV";

                this.barCardSync.TooltipText=this.btnCardSync.Caption;
                this.barCardSync.Caption=this.btnCardSync.Caption;

                this.barAcctConf.TooltipText=this.btnAcctConf.ScreenTip;
                this.barAcctConf.Caption=this.btnAcctConf.Caption;

                // Saves only when asked.
                if (savefile == true) UTL_save_user_file(this.profileNoForEnable);
            }

            else if (lid == "KR")
            {
                // Korean. This branch follows the ZH_TW layout, with the skip notices kept with
                // the status texts.
                this.LANGID = lid;

                this.barInterval.Caption = "간격";
                this.intervalSelector.Caption = "간격";

                this.res001 = "계정을 입력하십시오.";
                this.res002 = "프로필 설정이 완료되지 않았거나 사용 할 수 없는 계정입니다.";

                this.res003 = "CardDAV 동기화 중...";
                this.res004 = "인터넷에 연결 할 수 없습니다.";
                this.res005 = "동기화";
                this.res006 = "CalDAV 동기화 중...";

                this.res007 = "연락처에 새로운 내용이 없습니다.";
                this.res008 = "일정에 새로운 내용이 없습니다.";
                this.res009 = "할일에 새로운 내용이 없습니다.";

                this.res1 = "로컬 연락처를 덮어 쓰시겠습니까(overwrite)?";
                this.res5 = "옵션";
                // Korean puts each count before its noun, so {0}, {1}, {2} open their lines. Index
                // order is unchanged, so the same arguments fill them.
                this.res7 = "성공\n{0}개의 연락처 생성\n{1}개 연락처 덮어 쓰기(overwrite)\n{2}개 연락처 무시";
                this.res9 = "https://korean.evdalin.com/";

                this.res11 = "성공\n{0}개의 일정 생성\n{1}개 일정 덮어 쓰기(overwrite)\n{2}개 일정 무시";
                this.res12 = "로컬 일정을 덮어 쓰시겠습니까(overwrite)?";

                this.res13 = "실패\n{0}개의 연락처 생성\n{1}개 연락처 덮어 쓰기(overwrite)\n{2}개 연락처 무시";
                this.res14 = "실패\n{0}개의 일정/할일 생성\n{1}개 일정/할일 덮어 쓰기(overwrite)\n{2}개 일정/할일 무시";

                this.res15 = "아웃룩 FenvoNo\nTrial 기간이 만료되었습니다. 라이센스를 등록 해 주시기 바랍니다.";
                this.res16 = "폴더 모니터링이 비활성화 되었습니다.";
                this.res17 = "폴더 모니터링이 활성화 되었습니다.";
                // res18 places {0} before {1}, matching the argument order.
                this.res18 = "예외 사항:{0}을(를) 동기화 할때 {1}이(가) 발생했습니다., 동기화 할 수 없습니다.";
                this.res19 = "{0} 프로필 {1} 변화가 반영되었습니다.";
                this.res20 = "{0} 프로필 {1} 추가가 업로드 되었습니다.";
                this.res21 = "{0} 프로필 {1} 삭제가 반영되었습니다.";
                this.res22 = "{0}에 접속중";
                this.res23 = "동기화 완료 . . .";

                // The group captions mix Korean with English words and use && for a literal
                // ampersand.
                this.grpAccount.Caption = "CalDAV && CardDAV 계정 Action";
                this.btnAcctConf.Caption = "프로필 설정";
                this.btnAcctConf.ScreenTip = " EVO 서버 호스트명, 유저명, 패스워드, 동기화 옵션";

                this.btnCardSync.Caption = "동기화";
                this.chkAcctSyncContact.Caption = "연락처 동기화";
                this.chkAcctSyncContact.ScreenTip = "백그라운드에서 자동 연락처 동기화를 시작합니다.";
                this.chkAcctSyncCal.Caption = "일정 && 할일 동기화";
                this.chkAcctSyncCal.ScreenTip = "백그라운드에서 자동 일정 동기화를 시작합니다.";

                this.chkAcctSyncTask.Caption = "고급 옵션";

                this.grpCardDav.Caption = "CardDAV actions for 연락처";
                this.btnCardExpl.Caption = "서버 보기";
                this.btnCardExpl.ScreenTip = "CardDAV 서버의 vCards 보기 - 다운로드 받거나 지우거나 소스를 수정 할 수 있습니다.";

                this.btnCardBrow.Caption = "로컬 보기";
                this.btnCardBrow.ScreenTip = "로컬 아웃룩 연락처 보기 - CardDAV 서버에 업로드 할 수 있습니다.";

                this.btnCardDown.Caption = "모두 다운받기";

                this.grpCalDav.Caption = "CalDAV actions for 일정 && 할일";
                this.btnCalExpl.Caption = "서버 보기";
                this.btnCalBrow.Caption = "로컬 보기";
                this.btnCalDown.Caption = "모두 다운받기";

                // The about group caption has no ecover suffix in this branch.
                this.grpAbout.Caption = "아웃룩 EVO Collaborator에 대하여";
                this.btnAboutUrl.Caption = "korean.evdalin.com";

                this.btnCardDown.ScreenTip = "CardDAV 서버로부터 모든 연락처 다운받기";

                this.btnCalExpl.ScreenTip = "CalDAV 서버의 일정과 할일 보기 - 다운로드 받거나 지우거나 소스를 수정 할 수 있습니다.";
                this.btnCalBrow.ScreenTip = "로컬 아웃룩 일정 보기 - CalDAV 서버에 업로드 할 수 있습니다.";
                this.btnCalDown.ScreenTip = "CalDAV 서버로부터 모든 일정과 할일 다운받기";

                this.barAcctConf.Caption = this.btnAcctConf.Caption;
                this.barAcctConf.TooltipText = this.btnAcctConf.ScreenTip;
                this.barCardSync.Caption = this.btnCardSync.Caption;
                this.barCardSync.TooltipText = this.barCardSync.Caption;
                this.barCardExpl.Caption = "CardDAV";
                this.barCardExpl.TooltipText = this.btnCardExpl.ScreenTip;
                this.barCardBrow.Caption = "아웃룩 연락처";
                this.barCardBrow.TooltipText = this.btnCardBrow.ScreenTip;
                this.barCardDown.Caption = "다운로드";
                this.barCardDown.TooltipText = this.btnCardDown.ScreenTip;
                this.barCalExpl.Caption = "CalDAV";
                this.barCalExpl.TooltipText = this.btnCalExpl.ScreenTip;
                this.barCalBrow.Caption = "아웃룩 일정";
                this.barCalBrow.TooltipText = this.btnCalBrow.ScreenTip;
                this.barCalDown.Caption = "다운로드";
                this.barCalDown.TooltipText = this.btnCalDown.ScreenTip;
                // The toolbar about caption is set before res24 below reads it.
                this.barAboutUrl.Caption = "아웃룩 FenvoNo";
                // res24 is built after the barAboutUrl caption is set in this branch.
                this.res24 = this.barAboutUrl.Caption + ": 동기화가 제대로 되지 않았습니다. 동기화를 다시 하시겠습니까?";

                this.btnAboutUrl.Image = 5;
                this.adxRibbon.Caption = "EVO";

                this.res25 = "TRIAL 버전입니다. {0:yyyy-MM-dd}에 만료됩니다.";
                // res26 opens with the formatted date, then the expiry and purchase wording.
                this.res26 = "{0:yyyy-MM-dd} 만료 Trial 버전 , 라이센스를 사실려면 클릭";
                this.res27 = "회사용 ";
                this.res28 = "관리자용 ";
                this.res29 = "팀용";
                this.res30 = "라이센스 상태: ";
                this.res31 = "활성화 코드를 확인하세요.";
                this.res32 = "License.dat이 만료되었거나 사용 불가능한 라이센스입니다.";
                this.res33 = "일반용";
                this.res34 = "관리자용";
                this.res35 = "팀용";
                this.res36 = "CTAG가 발견되었습니다.";
                this.res37 = "Gmail access token을 새로고침 합니다.";
                this.res38 = "Gmail access token을 새로고침 할 수 없습니다. 지메일 프로필을 설정하십시오. TEST 클릭, Apply 클릭.\n 활성화 하실려면 YES 클릭, 지메일 프로필을 비활성화 하실려면 NO 클릭.";
                // res39, res41 and res42 are single short sentences here, with no \n breaks.
                this.res39 = "Security Manager for Outlook초기화에 실패하였습니다.";
                this.res40 = "https://korean.evdalin.com/purchaseECO.php";
                this.res41 = "EVO licensing service에 접속할 수 없습니다.";
                this.res42 = "Microsoft .NET framework 4.0이나 4.5를 설치하십시오.";

                // Saves only when asked.
                if (savefile == true) UTL_save_user_file(this.profileNoForEnable);
            }
            else if (lid == "FR")
            {
                // French. The layout follows ZH_TW and US English.
                this.LANGID = lid;

                this.barInterval.Caption = "Intervalle";
                this.intervalSelector.Caption = "Intervalle";

                this.res001 = "Aucun compte n'a été défini";
                this.res002 = "Profil désactivé ou incomplet";

                this.res003 = "Synchronisation CardDAV . . .";
                this.res004 = "Connexion internet non disponible";
                this.res005 = "Synchroniser";
                this.res006 = "Synchronisation CalDAV . . .";

                this.res007 = "Synchro des contacts non-traitée";
                this.res008 = "Synchro des rendez-vous non-traitée";
                this.res009 = "Synchro des tâches non-traitée";

                // res1 and res12 end with a space before the question mark, as French typography
                // places it.
                this.res1 = "Souhaitez-vous écraser les contacts locaux ayant le même UID (Identificant  Unique) ?";
                this.res5 = "Options";
                // The labels in res7 have a space before each colon. {0}, {1}, {2} stay in order,
                // one per line.
                this.res7 = "Succès\nAjouté : {0} contact(s)\nEcrasé : {1} contact(s)\nIgnoré : {2} contact(s)";
                this.res9 = "https://french.evdalin.com/";
                this.res11 = "Succès\nAjouté : {0} calendrier/tâche(s)\nEcrasé : {1} calendrier/tâche(s)\nIgnoré : {2} calendrier/tâche(s)";
                this.res12 = "Souhaitez-vous écraser les évènements du calendrier local ayant le même UID (Identificant  Unique) ?";
                this.res13 = "Echec\nAjouté : {0} contact(s)\nEcrasé : {1} contact(s)\nIgnoré : {2} contact(s)";
                this.res14 = "Echec\nAjouté : {0} calendrier/tâche(s)\nEcrasé : {1} calendrier/tâche(s)\nIgnoré : {2} calendrier/tâche(s)";

                this.res15 = "EVO  Collaborator for Outlook\nVotre licence d'essai a expiré, veuillez acheter une licence ou désintaller ECO.";
                this.res16 = "Désactivation de la surveillance du dossier";
                this.res17 = "Réactivation de la surveillance du dossier";
                // res18 names {1} before {0}.
                this.res18 = "Exception :{1} survenue lors de la synchro du profil{0}, synchro désactivée";
                this.res19 = "Reflecting {0} profil{1} changements";
                // res20 puts {0} before the noun and {1} directly after it.
                this.res20 = "Envoi de {0} ajout(s) dans profile{1}";
                this.res21 = "Reflecting {0} profil{1} suppressions";
                this.res22 = "Connexion à {0}";
                this.res23 = "Synchronisation complète . . .";

                // && gives a single ampersand in the group captions.
                this.grpAccount.Caption = "Action CalDAV && CardDAV pour le(s) compte(s)";
                this.btnAcctConf.Caption = "Configurer Profil(s)";
                this.btnAcctConf.ScreenTip = "Configurer le nom du serveur EVO, le compte utilisateur, le mot de passe et les options de synchronisation";

                this.btnCardSync.Caption = "Synchroniser";
                this.chkAcctSyncContact.Caption = "Synchro des contacts";
                this.chkAcctSyncContact.ScreenTip = "L'activation de cette option initiera la mise à jour automatique des contacts en tâche de fond";
                this.chkAcctSyncCal.Caption = "Synchro des calendriers && tâches";
                this.chkAcctSyncCal.ScreenTip = "L'activation de cette option initiera la mise à jour automatique des calendriers en tâche de fond";

                this.chkAcctSyncTask.Caption = "Options avancées";

                this.grpCardDav.Caption = "Actions CardDAV pour les contacts";
                this.btnCardExpl.Caption = "Explorer le serveur";
                this.btnCardExpl.ScreenTip = "Explorer les vCards sur le serveur CardDAV, vous pouvez télécharger, supprimer ou mettre à jour leur code source";

                this.btnCardBrow.Caption = "Naviguer en local";
                this.btnCardBrow.ScreenTip = "Naviguer dans les contacts Outlook locaux, vous pouvez les envoyer sur le serveur CardDAV";

                this.btnCardDown.Caption = "Tout télécharger";

                this.grpCalDav.Caption = "Actions CalDAV pour les calendriers et les tâches";
                this.btnCalExpl.Caption = "Explorer le serveur";
                this.btnCalBrow.Caption = "Naviguer en local";
                this.btnCalDown.Caption = "Tout télécharger";

                // The about group caption ends with a space and ecover.
                this.grpAbout.Caption = "A propos de FenvoNo for Outlook " + this.ecover;
                this.btnAboutUrl.Caption = "french.evdalin.com";

                this.btnCardDown.ScreenTip = "Télécharger tous les contacts du serveur CardDAV";

                this.btnCalExpl.ScreenTip = "Explorer les calendriers et les tâches sur le serveur CalDAV, vous pouvez télécharger, supprimer ou mettre à jour leur code source";
                this.btnCalBrow.ScreenTip = "Naviguer dans les calendriers Outlook locaux, vous pouvez les envoyer sur le serveur CalDAV";
                this.btnCalDown.ScreenTip = "Télécharger tous les calendriers et tâches depuis le serveur CalDAV";

                this.barAcctConf.Caption = this.btnAcctConf.Caption;
                this.barAcctConf.TooltipText = this.btnAcctConf.ScreenTip;
                this.barCardSync.Caption = this.btnCardSync.Caption;
                this.barCardSync.TooltipText = this.barCardSync.Caption;
                this.barCardExpl.Caption = "CardDAV";
                this.barCardExpl.TooltipText = this.btnCardExpl.ScreenTip;
                this.barCardBrow.Caption = "Contacts Outlook";
                this.barCardBrow.TooltipText = this.btnCardBrow.ScreenTip;
                this.barCardDown.Caption = "Télécharger";
                this.barCardDown.TooltipText = this.btnCardDown.ScreenTip;
                this.barCalExpl.Caption = "CalDAV";
                this.barCalExpl.TooltipText = this.btnCalExpl.ScreenTip;
                this.barCalBrow.Caption = "Calendriers Outlook";
                this.barCalBrow.TooltipText = this.btnCalBrow.ScreenTip;
                this.barCalDown.Caption = "Télécharger";
                this.barCalDown.TooltipText = this.btnCalDown.ScreenTip;
                // The toolbar about caption is set before res24 below reads it.
                this.barAboutUrl.Caption = "FenvoNo for Outlook";
                // res24 is built after the barAboutUrl caption is set in this branch.
                this.res24 = this.barAboutUrl.Caption + ": Une exception est survenue pendant la synchronisation, redémarrer la synchro ?";

                this.btnAboutUrl.Image = 5;
                this.adxRibbon.Caption = "EVO";

                // res25 and res26 use yyyy-MM-dd.
                this.res25 = "Essai gratuit, expire le {0:yyyy-MM-dd}";
                this.res26 = "Mode d'essai, expire le {0:yyyy-MM-dd}, cliquez pour acheter";
                this.res27 = "Workstation edition";
                this.res28 = "Supervisor edition";
                this.res29 = "Team edition";
                this.res30 = "Statuts de la licence : ";
                this.res31 = "Veuillez vérifier le code d'activation";
                this.res32 = "License.dat est corrompu ou la licence est invalide";
                this.res33 = "GSync edition";
                this.res34 = "CloudSync edition";
                this.res35 = "Team edition";
                this.res36 = "Détection CTAG";
                this.res37 = "Rafraichissement du jeton d'accès Gmail";
                this.res38 = "Impossible de rafraichir le jeton d'accès Gmail, vous devez re-valider les permissions d'accès à FenvoNo for Outlook dans voter profil Gmail. Pour ce faire, allez dans votre profil Gmail, cliquez sur TESTER, puis sur APPLIQUER.\nCliquez sur OUI pour continuer ou sur NON pour désactiver le profil Gmail.";
                this.res39 = "Security Manager pour Outlook n'a pas pu s'initialiser.\nCela peut arriver lorsque vous ne lancez pas l'installation de FenvoNo for Outlook en tant qu'Administrateur. Pour résoudre ce problème, merci de désinstaller et ré-installer ECO en tant qu'Administrateur. (Lancer setup.exe en tant qu'Administrateur).";
                this.res40 = "https://french.evdalin.com/purchaseECO.php";
                this.res41 = "Impossible d'établir un lien avec le service des licences de EVO. Veuillez désactiver votre parefeu et/ou votre antivirus et redémarrer Outlook afin de valider votre licence d'essai de FenvoNo for Outlook.";
                this.res42 = "Veuillez installer la version complète de Microsoft .NET framework 4.0 ou 4.5 pour qu'FenvoNo for Outlook puisse fonctionner correctement.";

                // Saves only when asked.
                if (savefile == true) UTL_save_user_file(this.profileNoForEnable);
            }
            else if (lid == "RU")
            {
                this.LANGID = lid;

                this.barInterval.Caption = "интервал";
                this.intervalSelector.Caption = "интервал";

                // Russian status texts. Like the other ZH_TW-layout branches, they are assigned
                // right after the interval captions.
                this.res001 = "Учетная запись не определена";
                this.res002 = "Учетная запись недоступна или незаполненна";

                this.res003 = "Синхронизация CardDAV. . .";
                this.res004 = "Нет доступа к Интернету";
                this.res005 = "Синхронизировать";
                this.res006 = "Синхронизация CalDAV. . .";

                this.res007 = "Пропустить синхронизацию контактов";
                this.res008 = "Пропустить синхронизацию событий";
                this.res009 = "Пропустить синхронизацию задач";

                this.res1 = "Перезаписать данные локальных контактов со схожим UID (уникальным индентификатором)?";
                this.res5 = "Опции";
                // res7 keeps {0}, {1}, {2} in order, one per line.
                this.res7 = "Успешно\nДобавлено: {0} контакт(ов)\nПерезаписано: {1} контакт(ов)\nПроигнорировано: {2} контакт(ов)";
                this.res9 = "https://ru.evdalin.com/";
                this.res11 = "Успешноl\nДобавлено: {0} календарь/задач\nПерезаписано: {1} календарь/задач\nПроигнорировано: {2} календарь/задач";
                this.res12 = "Перезаписать данные локального календаря со схожим UID (уникальным индентификатором)?";
                this.res13 = "Не удалось\nДобавить: {0} контакт(ов)\nПерезаписать: {1} контакт(ов)\nПроигнорировать: {2} контакт(ов)";
                this.res14 = "Не удалось\nДобавить: {0} календарь/задач\nПерезаписать: {1} календарь/задач\nПроигнорировать: {2} календарь/задач";

                this.res15 = "FenvoNo для Outlook\nСрок вашей пробной бесплатной версии истек. Пожалуйста, купите лицензию или удалите ECO.";
                this.res16 = "Отключить мониторинг папок";
                this.res17 = "Возобновить мониторинг папок";
                // res18 names {1} before {0}.
                this.res18 = "Исключение:{1} включаться при синхронизации профиля{0}, синхронизация недоступна";
                this.res19 = "Отображение {0} профиля{1} изменений";
                this.res20 = "Загрузка {0} профиля{1} дополнений";
                this.res21 = "Отображение {0} профиля{1} удалений";
                this.res22 = "Подключение к {0}";
                this.res23 = "Синхронизация завершена. . .";

                this.grpAccount.Caption = "CalDAV и CardDAV действия с аккаунтами";
                this.btnAcctConf.Caption = "Настройки профиля";
                this.btnAcctConf.ScreenTip = "EVO настройка серверного имя хоста, учетной записи, пароля и опций синхронизации";

                this.btnCardSync.Caption = "Синхронизировать";
                this.chkAcctSyncContact.Caption = "Синхронизировать контакты";
                this.chkAcctSyncContact.ScreenTip = "Включить автоматическую синхронизацию контактов в фоновом режиме";
                this.chkAcctSyncCal.Caption = "Синхронизировать календарь и задачи";
                this.chkAcctSyncCal.ScreenTip = "Включить автоматическую синхронизацию календаря в фоновом режиме";

                this.chkAcctSyncTask.Caption = "Расширенные опции";

                this.grpCardDav.Caption = "CardDAV действия: контакты";
                this.btnCardExpl.Caption = "Найти на сервере";
                this.btnCardExpl.ScreenTip = "Поиск vCards на CardDAV сервере: вы можете загружать, удалять или обновлять их исходный код";

                this.btnCardBrow.Caption = "Обзор компьютера";
                this.btnCardBrow.ScreenTip = "Обзор локальных Outlook контактов:  вы можете загрузить их в CardDAV сервер";

                this.btnCardDown.Caption = "Скачать все";

                this.grpCalDav.Caption = "CalDAV действия: календари и задачи";
                this.btnCalExpl.Caption = "Найти на сервере";
                this.btnCalBrow.Caption = "Обзор компьютера";
                this.btnCalDown.Caption = "Скачать все";

                // The about group caption is the product title followed by a space and ecover,
                // with no leading word.
                this.grpAbout.Caption = "FenvoNo для Outlook " + this.ecover;
                this.btnAboutUrl.Caption = "ru.evdalin.com";

                this.btnCardDown.ScreenTip = "Скачать все контакты с CardDAV сервера";

                this.btnCalExpl.ScreenTip = "Найти календари и задачи на CalDAV сервере, вы можете скачать, удалить или обновить их исходные коды";
                this.btnCalBrow.ScreenTip = "Обзор локальных Outlook календарей,  вы можете загрузить их на CalDAV сервер";
                this.btnCalDown.ScreenTip = "Скачать все календари и задачи с CalDAV сервера";

                this.barAcctConf.Caption = this.btnAcctConf.Caption;
                this.barAcctConf.TooltipText = this.btnAcctConf.ScreenTip;
                this.barCardSync.Caption = this.btnCardSync.Caption;
                this.barCardSync.TooltipText = this.barCardSync.Caption;
                this.barCardExpl.Caption = "CardDAV";
                this.barCardExpl.TooltipText = this.btnCardExpl.ScreenTip;
                this.barCardBrow.Caption = "Outlook контакт";
                this.barCardBrow.TooltipText = this.btnCardBrow.ScreenTip;
                this.barCardDown.Caption = "Скачать";
                this.barCardDown.TooltipText = this.btnCardDown.ScreenTip;
                this.barCalExpl.Caption = "CalDAV";
                this.barCalExpl.TooltipText = this.btnCalExpl.ScreenTip;
                this.barCalBrow.Caption = "Outlook календарь";
                this.barCalBrow.TooltipText = this.btnCalBrow.ScreenTip;
                this.barCalDown.Caption = "Скачать";
                this.barCalDown.TooltipText = this.btnCalDown.ScreenTip;
                // The toolbar about caption is set before res24 reads it.
                this.barAboutUrl.Caption = "FenvoNo for Outlook";
                // res24 is built after the barAboutUrl caption is set in this branch.
                this.res24 = this.barAboutUrl.Caption + ": Во время синхронизации были исключения, запустить синхронизацию заново?";

                this.btnAboutUrl.Image = 5;
                this.adxRibbon.Caption = "EVO";

                // res25 and res26 use yyyy-MM-dd for their date.
                this.res25 = "Бесплатная пробная версия, действительная до {0:yyyy-MM-dd}";
                this.res26 = "Пробная версия, действительная до {0:yyyy-MM-dd}, click to buy";
                this.res27 = "Workstation версия";
                this.res28 = "Supervisor версия";
                this.res29 = "Team версия";
                this.res30 = "Статус лицензии: ";
                this.res31 = "Пожалуйста, проверьте ваш код активации";
                this.res32 = "License.dat поврежден или имеет недействительную лицензию";
                this.res33 = "Стандартная версия";
                this.res34 = "Supervisor версия";
                this.res35 = "Team версия";
                this.res36 = "Обнаружение CTAG";
                this.res37 = "Обновление токена доступа Gmail";
                this.res38 = "Невозможно обновить токен доступа Gmail, вы должны повторно проверить права доступа через FenvoNo for Outlook в вашем Gmail профиле. Чтобы сделать это, зайдите через программу в Gmail профиль, нажмите ТЕСТ, затем СОХРАНИТЬ.\nНажмите ДА, чтобы продолжить, или НЕТ, чтобы отключить Gmail профиль.";
                this.res39 = "Не удалось запустить Security Manager для Outlook\nЕсли вы установили программу FenvoNo for Outlook не под правами администратора, то такое могло произойти.\nЧтобы решить эту проблему, пожалуйста, удалите и заново установите ECO под администратором. (запустите setup.exe как администратор).";
                this.res40 = "https://ru.evdalin.com/purchaseECO.php";
                this.res41 = "Сервер лицензий EVO недоступен. Пожалуйста, отключите фаервол или антивирус и заново запустите Outlook, чтобы проверить вашу пробную лицензию FenvoNo для Outlook";
                this.res42 = "Пожалуйста, установите Microsoft .NET framework версии 4.0 или 4.5, иначе FenvoNo для Outlook не будет работать";

                // Saves only when asked.
                if (savefile == true) UTL_save_user_file(this.profileNoForEnable);
            }
            else if (lid == "ID")
            {
                // Indonesian. The buttons-first layout.
                this.LANGID = lid;

                this.chkAcctSyncTask.Caption = "Pilihan seterusnya";

                this.chkAcctSyncContact.ScreenTip = "Sinkronisasi otomatis kontak di latar belakang akan dimulai ketika diizinkan.";
                this.chkAcctSyncContact.Caption = "Sinkronisasi Kontak";

                this.chkAcctSyncCal.ScreenTip = "Sinkronisasi otomatis kalendar di latar belakang akan dimulai ketika ini diizinkan.";
                this.chkAcctSyncCal.Caption = "Sinkro kalendar dan tugasan";

                this.btnCardSync.Caption = "Sinkro kalendar dan tugasan";

                this.btnCardExpl.ScreenTip = "Jelajah vCards di server CardDAV, anda boleh mendownload, menghapus atau mengupdate sumber kodenya.";
                this.btnCardExpl.Caption = " Jelajah server";

                this.btnCardDown.ScreenTip = "Download semua kontak dari server CardDAV";
                this.btnCardDown.Caption = "Download semuanya";

                this.btnCardBrow.ScreenTip = "Layari kontak lokal Outlook, anda bisa mengupload mereka ke server CardDAV";
                this.btnCardBrow.Caption = "Layari lokal";

                this.btnCalExpl.ScreenTip = "Jelajah kalendar dan tugasan di server CalDAV, anda bisa mendownload, menghapus atau mengupdate sumber kodenya.";
                this.btnCalExpl.Caption = "Jelajah server";

                this.btnCalDown.ScreenTip = "Download semua kalendar dan tugasan dari server CalDAV";
                this.btnCalDown.Caption = "Download semua";

                this.btnCalBrow.ScreenTip = "Layari kalendar lokal Outlook, anda bisa mengupload mereka ke server CalDAV";
                this.btnCalBrow.Caption = "Layari lokal";

                this.btnAcctConf.ScreenTip = "Konfigurasi nama host server EVO, akun pengguna, kata sandi, dan pilih sinkronisasi";
                this.btnAcctConf.Caption = "Konfigurasi Profil";

                this.btnAboutUrl.Caption = "id.evdalin.com";

                // The about group caption has no ecover suffix.
                this.grpAbout.Caption = "Tentang FenvoNo untuk Outlook";

                this.grpCalDav.Caption = "Tindakan CalDAV untuk kalendar dan tugasan";

                this.grpCardDav.Caption = "Tindakan CardDAV untuk kontak";

                this.grpAccount.Caption = "Tindakan akun CalDAV && CardDAV";

                this.intervalSelector.Caption = "Selang";

                this.barInterval.Caption = "Selang";

                this.res9 = "https://id.evdalin.com/";

                // res7 has no \n breaks, so the three counts appear on one line in order {0}, {1},
                // {2}.
                this.res7 = "Berhasil ditambahkan: {0} Kontak ditimpa : {1} Kontak diabaikan: {2} Kontak ";

                this.res5 = "Pilihan";

                this.res42 = "Tolong pasang profil penuh Microsoft .NET framework 4.0 atau 4.5 kalau tidak FenvoNo tidak akan bekerja.";

                this.res41 = "Gagal menghubungi server lisensi EVO. Tolong matikan sebarang perangkat lunak firewall atau Antivirus dan memulai lagi Outlook untuk pengesahan lisensi percobaan FenvoNo untuk Outlook anda";

                this.res40 = "https://id.evdalin.com/purchaseECO.php";

                this.res39 = "Gagal untuk memulai Pengurus Keamanan untuk Outlook. Jika anda tidak menjalankan program setup FenvoNo untuk Outlook sebagai Administrator, ini bisa terjadi dan untuk menyelesaikan masalah ini silakan copot pemasangan dan pasang ulang ECO sebagai Administrator. (jalankan setup.exe sebagai Administrator).";

                this.res38 = "Tidak dapat untuk merefresh tanda akses Gmail, anda harus mengverifikasi ulang izin akses ke FenvoNo untuk Outlook dalam profil Gmail anda. Untuk melakukan ini, pergi ke profil Gmail, klik Tes, lalu SIMPAN lagi. Klik Ya untuk melanjutkan atau Tidak untuk menonaktifkan profil Gmail.";

                this.res37 = "Refresh tanda akses Gmail";

                this.res36 = "Mengesan CTAG";

                this.res35 = "Edisi Kumpulan";

                this.res34 = "Edisi CloudSync";

                this.res33 = "Edisi Gsync";

                this.res32 = "License.dat rusak atau lisensi tidak sah";

                this.res31 = "Silakan periksa kode pengaktifan";

                this.res30 = "Status lisensi";

                this.res29 = "Edisi Kumpulan";

                this.res28 = "Edisi Pengawas";

                this.res27 = "Edisi Stasiun Kerja";

                // res26 and res25 use the yyyy-MM-dd pattern.
                this.res26 = "Mode percobaan, berakhir pada {0:yyyy-MM-dd}, klik untuk membeli";

                this.res25 = "Percobaan gratis, berakhir pada {0:yyyy-MM-dd}";

                this.res23 = "Sinkronisasi selesai . . .";

                this.res22 = "Menghubungi ke {0}";

                // res21, res20 and res19 put {0} before the noun and {1} after the word for
                // profile.
                this.res21 = "Mencerminkan {0} penghapusan profil{1}";

                this.res20 = "Mengupload {0} penambahan profil{1}";

                this.res19 = "Mencerminkan {0} pengubahan profil{1}";

                // res18 names {1} before {0}.
                this.res18 = "Pengecualian: {1} terjadi ketika sinkronisasi profil{0}, sinkronisasi dinonaktifkan";

                this.res17 = "Melanjutkan folder monitor";

                this.res16 = "Menonaktifkan folder monitor";

                this.res15 = "Tempoh percobaan FenvoNo untuk Outlook anda sudah berakhir, silahkan beli lisensi atau mencopot pemasangan ECO.";

                // res14, res13 and res11 put the first count on the same line as the status word
                // and the others after \n breaks.
                this.res14 = "Gagal ditambahkan: {0} Kalendar/Tugasan\nditimpa: {1} Kalendar/Tugasan\n diabaikan: {2} Kalendar/Tugasan";

                this.res13 = "Gagal ditambahkan: {0} Kontak\n ditimpa: {1} Kontak\n diabaikan: {2} Kontak";

                this.res12 = "Timpa item kalendar lokal dengan UID yang sama (identifikasi unik)?";

                this.res11 = "Berhasil ditambahkan: {0} Kalendar/Tugasan\n ditimpa: {1} Kalendar/Tugasan\n diabaikan: {2} Kalendar/Tugasan";

                this.res1 = "Timpa item kontak lokal dengan UID yang sama (identifikasi unik)?";

                this.res009 = "Sinkronisasi tugasan dilewati";

                this.res008 = "Sinkronisasi perjanjian dilewati";

                this.res007 = "Sinkronisasi Kenalan dilewati";

                this.res006 = "Sinkronisasi CalDAV ...";

                this.res005 = "Sinkronisasikan";

                this.res004 = "Koneksi Internet tidak tersedia";

                this.res003 = "Menrefresh CardDAV ...";

                this.res002 = "Profil akun sama ada dinonaktifkan atau tidak lengkap";

                this.res001 = "Tidak ada akun yang didefinisikan";

                this.btnAboutUrl.Image = 5;
                this.adxRibbon.Caption = "EVO";

                // The toolbar about caption is set right before res24 reads it.
                this.barAboutUrl.Caption="FenvoNo untuk Outlook";
                this.res24 = this.barAboutUrl.Caption + ": Pengecualian terjadi ketika sinkronisasi, mulai lagi urutan sinkronisasi?";
                this.barCalDown.TooltipText=this.btnCalDown.ScreenTip;
                this.barCalDown.Caption="Muat Turun";

                this.barCalBrow.TooltipText=this.btnCalBrow.ScreenTip;
                this.barCalBrow.Caption="Kalendar Outlook";

                this.barCalExpl.TooltipText=this.btnCalExpl.ScreenTip;
                this.barCalExpl.Caption="CalDAV";

                this.barCardDown.TooltipText=this.btnCardDown.ScreenTip;
                this.barCardDown.Caption="Muat turun";

                this.barCardBrow.TooltipText=this.btnCardBrow.ScreenTip;
                this.barCardBrow.Caption="Kenalan Outlook";

                this.barCardExpl.TooltipText=this.btnCardExpl.ScreenTip;
                this.barCardExpl.Caption="CardDAV";

                this.barCardSync.TooltipText=this.btnCardSync.Caption;
                this.barCardSync.Caption=this.btnCardSync.Caption;

                this.barAcctConf.TooltipText=this.btnAcctConf.ScreenTip;
                this.barAcctConf.Caption=this.btnAcctConf.Caption;

                // Saves only when asked.
                if (savefile == true) UTL_save_user_file(this.profileNoForEnable);
            }

            else if (lid == "NL")
            {
                // Dutch. The ZH_TW-style layout.
                this.LANGID = lid;

                this.barInterval.Caption = "Interval";
                this.intervalSelector.Caption = "Interval";

                this.res001 = "Geen account gedefiniëerd";
                this.res002 = "Account profiel uitgeschakeld of incompleet";

                this.res003 = "CardDAV synchroniseren . . .";
                this.res004 = "Internet verbinding niet beschikbaar";
                this.res005 = "Synchroniseer";
                this.res006 = "CalDAV synchroniseren";

                this.res007 = "Contact sync overgeslagen";
                this.res008 = "Agenda sync overgeslagen";
                this.res009 = "Taken sync overgeslagen";

                this.res1 = "Locale contact items overschrijven met zelfde UID (unique identifier)?";
                this.res5 = "Opties";
                // res7 keeps {0}, {1}, {2} in order, one per line.
                this.res7 = "Succesvol\ntoegevoegd: {0} Contact(en)\nOverschreven: {1} Contact(en)\nGenegeerd {2} Contact(en)";
                this.res9 = "https://nl.evdalin.com/";
                this.res11 = "Succesvol\ntoegevoegt: {0} agenda/taken\nOverschreven: {1} agenda/taken\nGenegeerd: {2} agenda/taken";
                this.res12 = "Overschrijf lokale agenda items met hetzelfde UID (unique identifier)?";
                this.res13 = "Toevoegen\nmislukt: {0} contact(en)\nOverschreven: {1} contact(en)\ngenegeerd: {2} contact(en)";
                this.res14 = "Toevoegen\nmislukt: {0} agenda/taken\nOverschreven: {1} agenda/taken\ngenegeerd: {2} agenda/taken";

                this.res15 = "FenvoNo voor Outlook\nUw proefperiode is verlopen, koop AUB een licentie of deinstalleer ECO.";
                this.res16 = "folder bewaker word uitgeschakeld";
                this.res17 = "folder bewaker word hervat";
                // res18 names {1} before {0}.
                this.res18 = "Uitzondering:{1} veroorzaakt tijdens profiel syncing{0}, sync uitgeschakeld";
                this.res19 = "Toon {0} profiel{1} wijzigingen";
                this.res20 = "Upload {0} profiel{1} toevoegingen";
                this.res21 = "Toon {0} profiel{1} wissingen";
                this.res22 = "Verbinden met {0}";
                this.res23 = "Synchronisatie compleet...";

                this.grpAccount.Caption = "CalDAV && CardDAV account acties";
                this.btnAcctConf.Caption = "Configureer Profielen";
                this.btnAcctConf.ScreenTip = "Configureer EVO's server hostname, gebruikers account, wachtwoord, en sync opties";

                this.btnCardSync.Caption = "Synchroniseren";
                this.chkAcctSyncContact.Caption = "Sync contacten";
                this.chkAcctSyncContact.ScreenTip = "Runt auto contact sync in de achtergrond wanneer ingeschakeld";

                this.chkAcctSyncCal.Caption = "Sync agenda && taken";
                this.chkAcctSyncCal.ScreenTip = "Runt auto agenda sync in de achtergrond wanneer ingeschakeld";

                this.chkAcctSyncTask.Caption = "Geavanceerde opties";

                this.grpCardDav.Caption = "CardDAV acties voor contacten";
                this.btnCardExpl.Caption = "Server verkennen";
                this.btnCardExpl.ScreenTip = "Verken vCards op de CardDAV server, u kunt de source code hiervan downloaden, wissen of updaten";

                this.btnCardBrow.Caption = "Blader lokaal";
                this.btnCardBrow.ScreenTip = "Blader lokale contacten, u kunt deze uploaden naar de CardDAV server";

                this.btnCardDown.Caption = "Alles downloaden";

                this.grpCalDav.Caption = "CalDAV acties voor agenda && taken";
                this.btnCalExpl.Caption = "Server verkennen";
                this.btnCalBrow.Caption = "Blader lokaal";
                this.btnCalDown.Caption = "Alles downloaden";

                // The about group caption ends with a space and ecover.
                this.grpAbout.Caption = "Over FenvoNo voor Outlook " + this.ecover;
                this.btnAboutUrl.Caption = "nl.evdalin.com";

                this.btnCardDown.ScreenTip = "Download alle contacten van CardDAV server";

                this.btnCalExpl.ScreenTip = "Verken agenda en taken op CalDAV server, u kunt de source code hiervan downloaden, wissen of updaten.";
                this.btnCalBrow.ScreenTip = "Blader lokale Outlook agendas, u kunt deze uploaden naar de CalDAV server.";
                this.btnCalDown.ScreenTip = "Download alle agenda en taken van CalDAV server";

                this.barAcctConf.Caption = this.btnAcctConf.Caption;
                this.barAcctConf.TooltipText = this.btnAcctConf.ScreenTip;
                this.barCardSync.Caption = this.btnCardSync.Caption;
                this.barCardSync.TooltipText = this.barCardSync.Caption;
                this.barCardExpl.Caption = "CardDAV";
                this.barCardExpl.TooltipText = this.btnCardExpl.ScreenTip;
                this.barCardBrow.Caption = "Outlook contacten";
                this.barCardBrow.TooltipText = this.btnCardBrow.ScreenTip;
                this.barCardDown.Caption = "Download";
                this.barCardDown.TooltipText = this.btnCardDown.ScreenTip;
                this.barCalExpl.Caption = "CalDAV";
                this.barCalExpl.TooltipText = this.btnCalExpl.ScreenTip;
                this.barCalBrow.Caption = "Outlook agenda";
                this.barCalBrow.TooltipText = this.btnCalBrow.ScreenTip;
                this.barCalDown.Caption = "Download";
                this.barCalDown.TooltipText = this.btnCalDown.ScreenTip;
                // The toolbar about caption is set before res24 reads it.
                this.barAboutUrl.Caption = "FenvoNo voor Outlook";
                // res24 is built after the barAboutUrl caption is set in this branch.
                this.res24 = this.barAboutUrl.Caption + ": Uitzondering veroorzaakt tijdens synchronisatie, sync thread herstarten?";

                this.btnAboutUrl.Image = 5;
                this.adxRibbon.Caption = "EVO";

                // res25 formats its date as yyyy-MM-dd.
                this.res25 = "Gratis proef, verloopt op {0:yyyy-MM-dd}";
                // res26 uses yyy for the year. That specifier pads the year to at least three
                // digits, so for a four-digit year it prints the same as yyyy.
                this.res26 = "Proef modus, verloopt op {0:yyy-MM-dd}, klik hier om te kopen";
                this.res27 = "Werkstation Editie";
                this.res28 = "Supervisor Editie";
                this.res29 = "Team Editie";
                // res30 has no trailing colon here.
                this.res30 = "Licentie Status";
                this.res31 = "Controleer AUB uw activatiecode ";
                this.res32 = "Licence.dat is corrupt of ongeldig";
                this.res33 = "Standaard Editie";
                this.res34 = "Supervisor Editie";
                this.res35 = "Team Editie";
                this.res36 = "CTAG word gedetecteerd";
                this.res37 = "Gmail toegangs token word gerefreshed";
                this.res38 = "Gmail toegangs token refresh niet mogelijk, U moet toegangs permissie revalideren met FenvoNo voor Outlook in uw Gmail profiel. Om dit te doen gaat u naar Gmail profiel en klik TEST er hierna OPSLAAN.\nKlik JA om verder te gaan en NEE om Gmail profiel uit te schakelen.";
                this.res39 = "Initialiseren van Security Manager voor Outlook heeft gefaald. Als u FenvoNo voor Outlook niet als Administrator gerunt heeft zou dit het probleem kunnen verhelpen.\nDeinstalleer en herinstalleer ECO als Administrator (run setup.exe als Administrator)";
                this.res40 = "https://nl.evdalin.com/purchaseECO.php";
                this.res41 = "Contact met EVO licentieverleningsservice mislukt. Gelieve uw firewall of antivirus-software uitschakelen en Outlook herstarten om uw FenvoNo voor Outlook proef licentie te activeren.";
                this.res42 = "Installeer aub Microsoft .NET framework 4.0 of 4.5 vol profiel, anders werkt FenvoNo voor Outlook niet";

                // Saves only when asked.
                if (savefile == true) UTL_save_user_file(this.profileNoForEnable);
            }

            else if (lid == "TH")
            {
                // Thai. The buttons-first layout.
                this.LANGID = lid;

                this.chkAcctSyncTask.Caption = "ตัวเลือก แอดวานซ์";

                this.chkAcctSyncContact.ScreenTip = "เมื่อเริ่มการใช้งานนี้ ข้อมูลติดต่อจะทำการซิงค์อัตโนมัติ โดนไม่รบกวนการทำงานอื่น";
                this.chkAcctSyncContact.Caption = "ซิงค์ที่ติดต่อ";

                this.chkAcctSyncCal.ScreenTip = "เมื่อเริ่มการใช้งานนี้ ปฏิทิน จะทำการซิงค์อัตโนมัติ โดนไม่รบกวนการทำงานอื่น";
                this.chkAcctSyncCal.Caption = "ซิงค์ปฏิทิน && งาน";

                this.btnCardSync.Caption = "ซิงโครไนส์";

                this.btnCardExpl.ScreenTip = "สำรวจ vCards บนเซิฟเวอร์ CardDAV ท่านสามารถดาวน์โหลด ลบ และ อัพเดทซอร์สโค้ดได้";
                this.btnCardExpl.Caption = "สำรวจเซิฟเวอร์";

                this.btnCardDown.ScreenTip = "ดาวน์โหลดที่ติดต่อดั้งเดิม ทั้งหมดจากเซิฟเวอร์ CardDAV server";
                this.btnCardDown.Caption = "ดาวน์โหลดทั้งหมด";

                this.btnCardBrow.ScreenTip = "ค้นข้อมูลติดต่อ จาก Outlook ท่านสามารถอัพโหลดไปยังเซิฟเวอร์ CardDAV ได้";
                this.btnCardBrow.Caption = "ค้นข้อมูลดั้งเดิม";

                this.btnCalExpl.ScreenTip = "สำรวจปฏิทินและงานบนเซิฟเวอร์ CalDAV ท่านสามารถดาวน์โหลด ลบ และ อัพเดทซอร์สโค้ดได้";
                this.btnCalExpl.Caption = "สำรวจเซิฟเวอร์";

                this.btnCalDown.ScreenTip = "ดาวน์โหลดปฏิทินและงานทั้งหมด จากเซิฟเวอร์ CardDAV";
                this.btnCalDown.Caption = "ดาวน์โหลดทั้งหมด";

                this.btnCalBrow.ScreenTip = "ค้นปฏิทินดั้งเดิม Outlook ท่านสา มารถอัพโหลดไปยังเซิฟเวอร์ CardDAV ได้";
                this.btnCalBrow.Caption = "ค้นข้อมูลดั้งเดิม";

                this.btnAcctConf.ScreenTip = "ปรับแต่งชื่อโฮสต์ ของเซิฟเวอร์ EVO's บัญชีผู้ใช้ หรัสผ่าน และตัวเลือกการซิงค์";
                this.btnAcctConf.Caption = "ปรับแต่งโปรฟาย";

                // The about link caption is a host name string.
                this.btnAboutUrl.Caption = "th.evdalin.com";

                // The about group caption has no ecover suffix.
                this.grpAbout.Caption = "เกี่ยวกับ FenvoNo สำหรับ Outlook";

                this.grpCalDav.Caption = "ดำเนินการ CalDAV สำหรับปฎิ ทิน && ภารกิจ";

                this.grpCardDav.Caption = "ดำเนินการ CardDAV สำหรับ ข้อมูลติดต่อ";


                // && shows a single ampersand. The caption also ends with an English word.
                this.grpAccount.Caption = "ดำเนินการบัญชี CalDAV && CardDAV Action";

                this.intervalSelector.Caption = "ระยะเวลา";

                this.barInterval.Caption = "ระยะเวลา";

                this.res9 = "https://th.evdalin.com/";

                // res7 keeps {0}, {1}, {2} in order, one per line.
                this.res7 = "เสร็จสิ้น\nเพิ่ม: {0} ที่ติดต่อ\nเขียนทับ: {1} ที่ติดต่อ\nล้มเลิก: {2} ที่ติดต่อ";

                this.res5 = "ตัวเลือก";


                this.res42 = "โปรดทำการติดตั้ง Microsoft .NET framework 4.0 หรือ 4.5 โปรฟายเต็ม มิเช่นนั้นแล้ว FenvoNo สำหรับ Outlook จะไม่สามารถ ใช้การได้.";

                this.res41 = "การเชื่อมต่อ EVO กับหน้าไลเซนส์ล้มเหลว. โปรดทำการยกเลิก firewall หรือ โปรแกรม antivirus และรีสตาร์ท Outlook เพื่อทำ กาเปิดการใช้งาน FenvoNo จาก Outlook ไลเซนส์ทดลอง.";

                this.res40 = "https://th.evdalin.com/purchaseECO.php";

                this.res39 = "การกำหนดค่าตั้งต้นจัดการระบบความปลอดภัย สำหรับ Outlook ล้มเหลว\nในกรณีที่ท่านไม่ได้ติดตั้งโปรแกรม FenvoNo สำหรับ Outlook ในฐานะแอดมิน ปัญหานี้อาจจะเกิดขึ้นได้ แก้ปัญหาดังกล่าว\nโปรดยกเลิก การติดตั้งเดิม และติดตั้ง ECO ในฐานะแอดมินใหม่. (run setup.exe as Administrator).";

                this.res38 = "ไม่สามารถรีเฟรซ Gmail access token ได้ ท่านต้องทำ การ validate การขออนุญาติเข้าใช้ใหม่ไปยัง FenvoNo สำหรับ Outlook ใน โปรฟาย Gmail ของท่าน. ขั้นตอนดังกล่าวทำได้โดย ไปยังโปรฟาย Gmail กดเลือก TEST จากนั้น SAVE อีกครั้ง.\nกดเลือก “ตกลง” เพื่อดำเนินการต่อ หรือ “ไม่ตกลง” เพื่อยกเลิกการดำเนินงานโปรฟาย Gmail";

                this.res37 = "รีเฟรซ Gmail access token";

                this.res36 = "ตรวจหา CTAG";

                this.res35 = "Team edition";

                this.res34 = "CloudSync edition";

                this.res33 = "GSync edtion";

                this.res32 = "License.dat ล้มเหลวหรือไลเซนส์ไม่สมบูรณ์";

                this.res31 = "โปรดเช็ค activation code";

                this.res30 = "สถานะไลเซนส์";

                this.res29 = "Team edition";

                this.res28 = "Supervisor edition";

                this.res27 = "Workstation edition";

                // res26 and res25 use yyyy-MM-dd. The formatting culture's calendar still decides
                // which year is printed.
                this.res26 = "โหมดทดลอง, วันหมดอายุ {0:yyyy-MM-dd}, กดเลือกเพื่อ สั่งซื้อ";

                this.res25 = "ทดลองใช้ฟรี, วันหมดอายุ {0:yyyy-MM-dd}";

                this.res23 = "การซิงโครไนส์เสร็จสิ้น ...";

                this.res22 = "เชื่อมต่อกับ {0}";

                this.res21 = "รีเฟลคติ้ง {0} โปรฟาย{1} ลบทิ้ง";

                this.res20 = "อัพโหลด {0} โปรฟาย{1} เพิ่มเติม";

                this.res19 = "รีเฟลคติ้ง {0} โปรฟาย{1} เปลี่ยนแปลง";

                // res18 names {1} before {0}.
                this.res18 = "ความผิดปกติ:{1} เกิดขึ้นในขณะทำการซิงค์โปรฟาย{0}, ยกเลิกการซิงค์";

                this.res17 = "เริ่มต้นตรวจสอบโฟลเดอร์ใหม่";

                this.res16 = "ยกเลิกการตรวจสอบโฟลเดอร์";

                this.res15 = "FenvoNo สำหรับ Outlook\n ระยะเวลาทดลองใช้ หมดอายุแล้ว, โปรดทำการซื้อ หรือยกเลิกการติดตั้ง ECO.";

                this.res14 = "ล้มเหลว\nเพิ่มเติม: {0} ปฏิทิน/งาน\nเขียนทับ: {1} ปฏิทิน/ภารกิจ\nล้มเลิก: {2} ปฏิทิน/งาน(s)";

                this.res13 = "ล้มเหลว\nเพิ่มเติม: {0} ที่ติดต่อ\nเขียน ทับ: {1} ที่ติดต่อ\nIล้มเลิก: {2} ที่ติดต่อ";

                this.res12 = "เขียนทับปฏิทินดั้งเดิมด้วย UID เดียวกัน (unique identifier)?";

                this.res11 = "เสร็จสิ้น\nเพิ่มเติม: {0} ปฏิทิน/ภารกิจ\nเขียนทับ: {1} ปฏิทิน/งาน\nล้มเลิก: {2} ปฏิทิน/งาน";

                this.res1 = "เขียนทับข้อมูล local contact ด้วย UID เดียวกัน (unique identifier)?";

                this.res009 = "ข้ามการซิงค์งาน";

                this.res008 = "ข้ามการซิงค์กำหนดการ";

                this.res007 = "ข้ามการซิงค์ที่ติดต่อ";

                this.res006 = "ซิงค์ CalDAV ...";

                this.res005 = "ซิงโครไนส์";

                this.res004 = "ไม่สามารถเชื่อมต่อ internet ได้";

                this.res003 = "ซิงค์ CardDAV ...";

                this.res002 = "บัญชีโปรฟายใช้การไม่ได้ หรือ ไม่สมบูรณ์";

                this.res001 = "ยังไม่ได้กำหนดบัญชี";

                this.btnAboutUrl.Image = 5;
                this.adxRibbon.Caption = "EVO";

                // The toolbar about caption is set before res24 reads it.
                this.barAboutUrl.Caption="FenvoNo สำหรับ Outlook";
                this.res24 = this.barAboutUrl.Caption + ": ความผิดปกติเกิด ขึ้นระหว่างการซิงโครไนส์ ต้องการรีสตาร์ทการซิงค์หรือไม่";
                this.barCalDown.TooltipText=this.btnCalDown.ScreenTip;
                this.barCalDown.Caption="ดาวน์โหลด";

                this.barCalBrow.TooltipText=this.btnCalBrow.ScreenTip;
                this.barCalBrow.Caption="ปฏิทิน Outlook";

                this.barCalExpl.TooltipText=this.btnCalExpl.ScreenTip;
                this.barCalExpl.Caption="CalDAV";

                this.barCardDown.TooltipText=this.btnCardDown.ScreenTip;
                this.barCardDown.Caption="ดาวน์โหลด";

                this.barCardBrow.TooltipText=this.btnCardBrow.ScreenTip;
                this.barCardBrow.Caption="ที่ติดต่อ Outlook";

                this.barCardExpl.TooltipText=this.btnCardExpl.ScreenTip;
                this.barCardExpl.Caption="CardDAV";

                this.barCardSync.TooltipText=this.btnCardSync.Caption;
                this.barCardSync.Caption=this.btnCardSync.Caption;

                this.barAcctConf.TooltipText=this.btnAcctConf.ScreenTip;
                this.barAcctConf.Caption=this.btnAcctConf.Caption;

                // Saves only when asked.
                if (savefile == true) UTL_save_user_file(this.profileNoForEnable);
            }

            else if (lid == "ES")
            {
                // Spanish. The ZH_TW-style layout.
                this.LANGID = lid;

                this.barInterval.Caption = "Intervalo";
                this.intervalSelector.Caption = "Intervalo";

                this.res001 = "No se ha definido ninguna cuenta";
                this.res002 = "Perfil de cuenta deshabilitado o incompleto";

                this.res003 = "Sincronizando CardDAV . . .";
                this.res004 = "Conexión a Internet no disponible";
                this.res005 = "Sincronizar";
                this.res006 = "Sincronizando CalDAV . . .";

                this.res007 = "Sincronización de contactos omitida";
                this.res008 = "Sincronización de citas omitida";
                this.res009 = "Sincronización de tareas omitida";

                // res1 and res12 open with an inverted question mark, so the strings begin with
                // that character rather than a letter.
                this.res1 = "¿Sobreescribir elementos de contacto locales con el mismo UID (identificador único)?";
                this.res5 = "Opción";
                // res7 keeps {0}, {1}, {2} in order; the first line carries only the status word.
                this.res7 = "Añadido\nCon éxito: {0} contacto(s)\nSobreescritos: {1} contacto(s)\nIgnorados: {2} contacto(s)";
                this.res9 = "https://es.evdalin.com/";
                this.res11 = "Añadido\nCon éxito: {0} calendario/tarea(s)\nSobreescritos: {1} calendario/tarea(s)\nIgnorados: {2} calendario/tarea(s)";
                this.res12 = "¿Sobreescribir elementos de calendario locales con el mismo UID (identificador único)?";
                this.res13 = "Error\nAl añadir: {0} contacto(s)\nSobreescritos: {1} contacto(s)\nIgnorados: {2} contacto(s)";
                this.res14 = "Error\nAl añadir: {0} calendario/tarea(s)\nSobreescritos: {1} calendario/tarea(s)\nIgnorados: {2} calendario/tarea(s)";

                this.res15 = "FenvoNo para Outlook\nSu periodo de prueba ha caducado. Por favor, compre una licencia o desinstale ECO.";
                this.res16 = "Desactivando el monitor carpeta";
                this.res17 = "Reanudando el monitor carpeta";
                // res18 names {1} before {0}.
                this.res18 = "Excepción:{1} ocurrió al sincronizar el perfil{0}, sincronización desactivada";
                this.res19 = "Reflejando {0} perfil{1} cambios";
                this.res20 = "Subiendo {0} perfil{1} adiciones";
                this.res21 = "Reflejando {0} perfil{1} eliminaciones";
                this.res22 = "Conectando a {0}";
                this.res23 = "Sincronización completa . . .";

                // && shows a single ampersand in the account, contact and calendar captions.
                this.grpAccount.Caption = "Acción en cuenta (s) CalDAV && CardDAV";
                this.btnAcctConf.Caption = "Configurar Perfil(es)";
                this.btnAcctConf.ScreenTip = "Configurar nombre de host del servidor de EVO, cuenta de usuario, contraseña, y opciones de sincronización";

                this.btnCardSync.Caption = "Sincronización";
                this.chkAcctSyncContact.Caption = "Sincronizar contactos";
                this.chkAcctSyncContact.ScreenTip = "Activar esto iniciará una sincronización automática de contactos en segundo plano";
                this.chkAcctSyncCal.Caption = "Sincronizar calendarios && tareas";
                this.chkAcctSyncCal.ScreenTip = "Activar esto iniciará una sincronización automática de calendario en segundo plano";

                this.chkAcctSyncTask.Caption = "Opciones avanzadas";

                this.grpCardDav.Caption = "Acciones CardDAV para contactos";
                this.btnCardExpl.Caption = "Explorar servidor";
                this.btnCardExpl.ScreenTip = "Explore vCards en el servidor CardDAV, puede descargar, eliminar o actualizar el codigo de fuente del mismo";

                this.btnCardBrow.Caption = "Examinar locales";
                this.btnCardBrow.ScreenTip = "Examine los contactos de Outlook locales, puede subirlos al servidor CardDAV";

                this.btnCardDown.Caption = "Descargar todo";

                this.grpCalDav.Caption = "Acciones CalDAV para calendarios && tareas";
                this.btnCalExpl.Caption = "Explorar servidor";
                this.btnCalBrow.Caption = "Examinar locales";
                this.btnCalDown.Caption = "Descargar todo";

                // The about group caption ends with a space and ecover.
                this.grpAbout.Caption = "Acerca de FenvoNo para Outlook " + this.ecover;
                this.btnAboutUrl.Caption = "es.evdalin.com";

                this.btnCardDown.ScreenTip = "Descargar todos los contactos desde el servidor CardDAV";

                this.btnCalExpl.ScreenTip = "Explore calendarios y tareas en el servidor CalDAV, puede descargar, eliminar o actualizar el codigo de fuente del mismo";
                this.btnCalBrow.ScreenTip = "Examine los calendarios Outlook locales, puede subirlos al servidor CalDAV";
                this.btnCalDown.ScreenTip = "Descargar todos los calendarios y tareas desde el servidor CalDAV";

                this.barAcctConf.Caption = this.btnAcctConf.Caption;
                this.barAcctConf.TooltipText = this.btnAcctConf.ScreenTip;
                this.barCardSync.Caption = this.btnCardSync.Caption;
                this.barCardSync.TooltipText = this.barCardSync.Caption;
                this.barCardExpl.Caption = "CardDAV";
                this.barCardExpl.TooltipText = this.btnCardExpl.ScreenTip;
                this.barCardBrow.Caption = "Contacto Outlook";
                this.barCardBrow.TooltipText = this.btnCardBrow.ScreenTip;
                this.barCardDown.Caption = "Descargar";
                this.barCardDown.TooltipText = this.btnCardDown.ScreenTip;
                this.barCalExpl.Caption = "CalDAV";
                this.barCalExpl.TooltipText = this.btnCalExpl.ScreenTip;
                this.barCalBrow.Caption = "Calendario Outlook";
                this.barCalBrow.TooltipText = this.btnCalBrow.ScreenTip;
                this.barCalDown.Caption = "Descargar";
                this.barCalDown.TooltipText = this.btnCalDown.ScreenTip;
                // The toolbar about caption is set before res24 reads it.
                this.barAboutUrl.Caption = "FenvoNo para Outlook";
                // res24 is built after the barAboutUrl caption is set in this branch.
                this.res24 = this.barAboutUrl.Caption + ": Ha ocurrido una excepción durante la sincronización, ¿desea reiniciar el hilo de sincronización?";

                this.btnAboutUrl.Image = 5;
                this.adxRibbon.Caption = "EVO";

                // res25 and res26 use the yyyy-MM-dd pattern.
                this.res25 = "Versión de prueba gratuita, caduca el {0:yyyy-MM-dd}";
                this.res26 = "Modo de prueba, caduca el {0:yyyy-MM-dd}, haga clic para comprar";
                this.res27 = "Edición Estación de trabajo";
                this.res28 = "Edición Supervisor";
                this.res29 = "Edición Equipo";
                this.res30 = "Estado de la licencia: ";
                this.res31 = "Por favor, compruebe el código de activación";
                this.res32 = "License.dat esta dañado o la licencia no es válida";
                this.res33 = "Edición GSync";
                this.res34 = "Edición CloudSync";
                this.res35 = "Edición Equipo";
                this.res36 = "Detectando CTAG";
                this.res37 = "Refrescando el token de acceso a Gmail";
                this.res38 = "No ha sido posible refrescar el token de acceso a Gmail, debe volver a validar el permiso de acceso a FenvoNo para Outlook en su perfil de Gmail. Para ello, vaya a su perfil de Gmail, haga clic en TEST, y a continuación guarde de nuevo GUARDAR.\nHaga clic en SÍ para continuar o en NO para desactivar el perfil de Gmail.";
                this.res39 = "No se pudo inicializar Security Manager para Outlook\nSi no ejecutó el programa de instalación de FenvoNo para Outlook como Administrador, esto podría suceder. Para resolver este problema,\npor favor desinstale y vuelva a instalar ECO como Administrador. (ejecute setup.exe como Administrador).";
                this.res40 = "https://es.evdalin.com/purchaseECO.php";
                this.res41 = "Error al contactar con el servicio de licencias de EVO. Por favor, deshabilite cualquier firewall o software de antivirus y reinicie Outlook para validad su licencia de prueba de FenvoNo para Outlook.";
                this.res42 = "Por favor, instale el marco de Microsoft .Net 4.0 o 4.5 de perfil completo, de lo contrario FenvoNo para Outlook no funcionará.";

                // Saves only when asked.
                if (savefile == true) UTL_save_user_file(this.profileNoForEnable);
            }

            else if (lid == "IT")
            {
                // Italian. The status and template texts come first, with the interval captions
                // after them; their order is free because none reads another.
                this.LANGID = lid;

                this.res001 = "Non è stato indicato alcun account";
                this.res002 = "Account del profilo disabilitato o incompleto";

                this.res003 = "Sincronizzazione CardDAV . . .";
                this.res004 = "Connessione ad internet non disponibile";
                this.res005 = "Sincronizza";
                this.res006 = "Sincronizzazione CalDAV . . .";

                this.res007 = "Sincronizzazione contatti non necessaria";
                this.res008 = "Sincronizzazione appuntamenti non necessaria";
                this.res009 = "Sincronizzazione delle mansioni non necessaria";

                this.res1 = "Sovrascivere i dati dei conttati locali con lo stesso UID (Identificstore Unico)?";
                this.res5 = "Opzione";
                // res7 keeps {0}, {1}, {2} in order, one per line.
                this.res7 = "Operazione completata con successo\nAggiunti: {0} contatti\nSovrascritti: {1} contatti\nIgnorati: {2} contatti";
                this.res9 = "https://it.evdalin.com/";
                this.res11 = "Operazione completata con successo\nAggiunti: {0} agenda/impegni\nSovrascritti: {1} agenda/impegni(s)\nIgnorati: {2} agenda/impegni";
                this.res12 = "Sovrascrivere i dati del calendario locale con lo stesso UID (Identificatore Unico)?";
                this.res13 = "Operazione fallita\nAggiunti: {0} contatti\nSovrascritti: {1} contatti\nIgnotati: {2} contatti";
                this.res14 = "Operazione fallita\nAggiunti: {0} agenda/impegni\nSovrascritti: {1} agenda/impegni\nIgnorati: {2} agenda/impegni";

                this.res15 = "EVO  Collaborator for Outlook\nIl suo periodo di prova è scaduto, è pregato di acquistare la licenza o disinstallare ECO.";
                this.res16 = "Disabilitazione monitoraggio della cartella";
                this.res17 = "Ripresa monitoraggio della cartella";
                // res18 names {1} before {0}.
                this.res18 = "Eccezione:{1} avvenuta nel corso della sincronizzazione del profilo{0}, sincronizzazione annulata";
                this.res19 = "Aggiornamento {0} cambiamenti del profilo{1}";
                this.res20 = "Aggiornamento {0} dati aggiunti nel profilo{1}";
                this.res21 = "Aggiornamento {0} dati eleminati nel profilo{1}";
                this.res22 = "Connessione in corso a {0}";
                this.res23 = "Sincronizzazione completata . . .";

                // The interval captions are set here, after the templates. Only the resulting
                // values matter.
                this.barInterval.Caption = "Intervallo";
                this.intervalSelector.Caption = "Intervallo";

                this.grpAccount.Caption = "CalDAV && CardDAV Operazioni Account";
                this.btnAcctConf.Caption = "Configura Profilo";
                this.btnAcctConf.ScreenTip = "Configura server hostname EVO, account utente, password e opzioni sincronizzazione";

                this.btnCardSync.Caption = "Sincronizza";
                this.chkAcctSyncContact.Caption = "Sincronizza contatti";
                this.chkAcctSyncContact.ScreenTip = "La disattivazione comporterà una scinronizzazione automatica del contatti";

                // This caption and the calendar group caption use a single ampersand, written as
                // is.
                this.chkAcctSyncCal.Caption = "Sincronizzazione agende & impegni";
                this.chkAcctSyncCal.ScreenTip = "La disattivazione comporterà una sincronizzazione automatica dell'agenda";

                this.chkAcctSyncTask.Caption = "Opzioni avanzate";

                this.grpCardDav.Caption = "Operazioni CardDAV per contatti";
                this.btnCardExpl.Caption = "Apri server";
                this.btnCardExpl.ScreenTip = "Apri vCards sul server CardDAV, puoi scaricare, cancellare o aggiornare il suo source code";

                this.btnCardBrow.Caption = "Sfoglia contatti";
                this.btnCardBrow.ScreenTip = "Sfoglia i contatti su Outlook, puoi caricarli sul server CardDAV";

                this.btnCardDown.Caption = "Scarica tutto";

                this.grpCalDav.Caption = "Operazioni CalDAV per agende & impegni";
                this.btnCalExpl.Caption = "Apri server";
                this.btnCalBrow.Caption = "Sfoglia agende";
                this.btnCalDown.Caption = "Scarica tutto";

                // The about group caption ends with a space and ecover.
                this.grpAbout.Caption = "Su FenvoNo for Outlook " + this.ecover;
                this.btnAboutUrl.Caption = "it.evdalin.com";

                this.btnCardDown.ScreenTip = "Scarica tutti i contatti dal server CardDAV";

                this.btnCalExpl.ScreenTip = "Sfoglia le agende e gli impegni sul server CalDAV, puoi scaricare, cancellare o aggiornare il suo source code";
                this.btnCalBrow.ScreenTip = "Sfoglia le agende di Outlook, puoi caricarle sul server CalDAV";
                this.btnCalDown.ScreenTip = "SCarica tutte le agende e gli impegni dal server CalDAV";

                this.barAcctConf.Caption = this.btnAcctConf.Caption;
                this.barAcctConf.TooltipText = this.btnAcctConf.ScreenTip;
                this.barCardSync.Caption = this.btnCardSync.Caption;
                this.barCardSync.TooltipText = this.barCardSync.Caption;
                this.barCardExpl.Caption = "CardDAV";
                this.barCardExpl.TooltipText = this.btnCardExpl.ScreenTip;
                this.barCardBrow.Caption = "Contatto Outlook";
                this.barCardBrow.TooltipText = this.btnCardBrow.ScreenTip;
                this.barCardDown.Caption = "Scarica";
                this.barCardDown.TooltipText = this.btnCardDown.ScreenTip;
                this.barCalExpl.Caption = "CalDAV";
                this.barCalExpl.TooltipText = this.btnCalExpl.ScreenTip;
                this.barCalBrow.Caption = "Agenda Outlook";
                this.barCalBrow.TooltipText = this.btnCalBrow.ScreenTip;
                this.barCalDown.Caption = "Scarica";
                this.barCalDown.TooltipText = this.btnCalDown.ScreenTip;
                // The toolbar about caption is set before res24 reads it.
                this.barAboutUrl.Caption = "FenvoNo for Outlook";
                // res24 is built after the barAboutUrl caption is set in this branch.
                this.res24 = this.barAboutUrl.Caption + ": Si è verificata un'eccezione durante la sincronizzazione, reiniziare la sincronizzazione?";

                this.btnAboutUrl.Image = 5;
                this.adxRibbon.Caption = "EVO";

                // res25 and res26 use yyyy-MM-dd.
                this.res25 = "Prova gratuita, scadenza il {0:yyyy-MM-dd}";
                this.res26 = "Demo di prova, scade il {0:yyyy-MM-dd}, clicca per acquistare";
                this.res27 = "Workstation edition";
                this.res28 = "Supervisor edition";
                this.res29 = "Team edition";
                this.res30 = "Stato Licenza: ";
                this.res31 = "E' pregato di controllare il codice di attivazione";
                this.res32 = "License.dat è corrotto o laa licenza non valida";
                this.res33 = "Standard edtion";
                this.res34 = "Supervisor edition";
                this.res35 = "Team edition";
                this.res36 = "Detecting CTAG";
                this.res37 = "Aggiornamento token di accesso Gmail";
                this.res38 = "Impossibile aggiornare token di accesso a Gmail, sei pregato di convalidare nuovamente il permesso di accesso a FenvoNo for Outlook nel tuo profilo Gmail. Entra nel tuo profilo Gmail, clicca PROVA, poi SALVA nuovamente. \nClicca SI per continuare o NO per disabilitare il profilo Gmail.";
                this.res39 = "Impossibile inizializzare Security Manager per Outlook\n Se non hai avviato FenvoNo for Outlook installando il programma come Amministratore, per risolvere questo problema, \nsei pregato di disinstallare e reinstallare ECO come Amministratore.";
                this.res40 = "https://it.evdalin.com/purchaseECO.php";
                this.res41 = "Impossibile contattare il servizio licenze EVO. Disattiva firewall o antivirus e riavvia Outlook per convalidare la licenza di prova di FenvoNo for Outlook.";
                this.res42 = "Installa il profilo completo di Microsoft .NET framework 4.0 o 4.5, altrimenti FenvoNo for Outlook non funzionerà.";

                // Saves only when asked.
                if (savefile == true) UTL_save_user_file(this.profileNoForEnable);
            }

            else if (lid == "TR")
            {
                // Turkish. The buttons-first layout.
                this.LANGID = lid;

                this.chkAcctSyncTask.Caption = "gelismis secenekler";

                this.chkAcctSyncContact.ScreenTip = "etkinglestirme arkada otomatik iletisim bilgileri senkronizasyon baslayacak";
                this.chkAcctSyncContact.Caption = "kişileri senkronize";

                this.chkAcctSyncCal.ScreenTip = "etkinlestirme arkada otomatik takvim senkronizasyonu baslayacak";
                this.chkAcctSyncCal.Caption = "takvimleri senkronize et && gorevleri";

                this.btnCardSync.Caption = "senkronize etmek";

                this.btnCardExpl.ScreenTip = "CardDAV sunucu uzerinden vCards arastir, siz indirebilirsiniz, silin veya guncelleyin o kaynak kodunu";
                this.btnCardExpl.Caption = "sunucu arastir";

                this.btnCardDown.ScreenTip = "CardDAV sunucusundan butun iletisim bilgilerini indir";
                this.btnCardDown.Caption = "tamamini indir";

                this.btnCardBrow.ScreenTip = "yerel outlook iletisim bilgilerini gozden gecir, CardDAV sunucusuna onlari yukleyebilirsiniz";
                this.btnCardBrow.Caption = "yerel gozden gecir";

                this.btnCalExpl.ScreenTip = "CalDAV sunucu uzerinde takvimleri ve gorevleri arastir, indirebilirsin, silin veya guncelleyin o kaynak kodunu";
                this.btnCalExpl.Caption = "sunucu arastir";

                this.btnCalDown.ScreenTip = "butun takvimleri indirin ve gorevleri CalDAV sunucusundan";
                this.btnCalDown.Caption = "tamamini indirin";

                this.btnCalBrow.ScreenTip = "yerel outlook takvimlerini gozden gecir, CalDAV sunucusuna onlari yukleyebilirsiniz";
                this.btnCalBrow.Caption = "yerel gozden gecirme";

                this.btnAcctConf.ScreenTip = "Evo'nun sunucu ismini, kullanici hesabini, sifresini, ve senkronize seceneklerini bicimlendir";
                // The account caption contains \n, and the copy to barAcctConf.Caption near the
                // end of the branch carries that break onto the toolbar.
                this.btnAcctConf.Caption = "profil(leri)\nbicimlendir";

                this.btnAboutUrl.Caption = "tr.evdalin.com";

                // The about group caption has no ecover suffix.
                this.grpAbout.Caption = "outlook icin FenvoNo hakkinda";

                this.grpCalDav.Caption = "takvimler && gorevler icin CalDAV hareketleri";

                this.grpCardDav.Caption = "iletisim bilgieleri icin CardDAV hareketleri";


                this.grpAccount.Caption = "CalDAV && CardDAV hesap(lari) hareketi";

                this.intervalSelector.Caption = "sure";

                this.barInterval.Caption = "sure";

                this.res9 = "https://tr.evdalin.com/";

                // res7 keeps {0}, {1}, {2} in order, one per line.
                this.res7 = "basarili\neklendi: {0} iletisim bilgi(leri)\nuzerinde: {1} iletisim bilgi(leri)\nreddedildi: {2} iletisim bilgi(leri)";

                this.res5 = "secenek";


                this.res42 = "Lutfen microsoft'u kurun .NET framework 4.0 or 4.5 full profile, yoksa Outlook icin FenvoNo calismayacak.";

                this.res41 = "EVO lisans servisine ulasim basarisiz. Lutfen guvenlik duvari ve antivirus programinizi devre disi birakin ve Outlook icin FenvoNo deneme lisansini aktif hale getirebilmek icin Outlook'u yeniden baslatin.";

                this.res40 = "https://tr.evdalin.com/purchaseECO.php";

                this.res39 = "Outlook icin guvenlik manajerini baslatmak basarisiz oldu\nOutlook icin FenvoNo program kurmayi yonetici olarak calistirmadiysaniz, bu olabilirdi, bu sorunu yeniden cozmek icin,\nLutfen kaldirin ve ECO'yu yonetici olarak yeniden yukleyin. (calistir setup.exe yonetici olark).";

                this.res38 = "Gmail erisim belirtecini yenilemek icin erisilemez yapin, Gmail profilinde Outlook icin FenvoNo'a erisim iznini yeniden aktif hale getirmek zorundasiniz. Bunu yapmak icin, Gmail profilinize gidin, Dene'ye tiklayin, sonra tekrar kaydedin.\nDevam etmek icin Evet'e tiklayin ve Hayir'a  Gmail profili erisilemez yapmak icin.";

                this.res37 = "Gmail erisim belirtecini yenilemek";

                this.res36 = "belirleyici CTAG";

                this.res35 = "Pro yapimi";

                this.res34 = "CloudSync yapimi";

                this.res33 = "GSync yapimi";

                this.res32 = "License.dat bozuk ve gecersiz lisans";

                this.res31 = "Lutfen aktivasyon kodunu tiklayin";

                this.res30 = "Lisans durumu: ";

                this.res29 = "Pro yapimi";

                this.res28 = "Supervisor yapimi";

                this.res27 = "Workstation yapimi";

                this.res26 = "Deneme surumu, sona erecek {0:yyyy-MM-dd}, satin al'a tiklayin";

                this.res25 = "ucretsiz deneme, sona erecek {0:yyyy-MM-dd}";

                this.res23 = "senkronizasyon tamamlandi . . .";

                this.res22 = "baglaniyor {0}";

                this.res21 = "yansitiyor {0} profil{1} silmeleri";

                this.res20 = "yukluyor {0} profil{1} eklemeleri";

                this.res19 = "yansitiyor {0} profil{1} degisimleri";

                // res18 names {1} before {0}.
                this.res18 = "Haric:{1} senkronizasyon profil{0} sirasinda olustu, senkranizasyon engellendi";

                this.res17 = "monitor dosyayi surdurdu";

                this.res16 = "monitor dosyayi engelledi";

                this.res15 = "Outlook icin FenvoNo\nDeneme surumu sona erdi, lutfen bir lisans satin alin veya ECO'yu kaldirin.";

                this.res14 = "Basarisiz\nEklendi: {0} Takvim/Gorev(ler)\nUzerine: {1} Takvim/Gorev(ler)\nReddedildi: {2} Takvim/Gorev(ler)";

                this.res13 = "Basarisiz\nEklendi: {0} iletisim bilgi(leri)\nUzerine: {1} iletisim bilgi(leri)\nReddedildi: {2} iletisim bilgi(leri)";

                this.res12 = "ayni UID (unique identifier) ile yerel takvim maddelerini uzerine yaz?";

                this.res11 = "Basarili\nEklendi: {0} takvim/gorev(ler)\nUzerine: {1} takvim/gorev(ler)\nreddedildi: {2} takvim/gorev(ler)";

                this.res1 = "ayni UID (unique identifier)ile yerel iletisim maddelerini uzerine yaz?";

                this.res009 = "gorevler senkronizasyonu gecildi";

                this.res008 = "randevular senkronizasyonu gecildi";

                this.res007 = "iletisim bilgileri senkronizasyonu gecildi";

                this.res006 = "CalDAV eslestiriliyor ...";

                this.res005 = "eslestirme";

                this.res004 = "internet baglantisi erisilebilir degil";

                this.res003 = "CardDAV eslestiriliyor ...";

                this.res002 = "hesap profili ya engellendi ve tamalanmadi";

                this.res001 = "herhangi bir hesap belirlenemedi";

                this.btnAboutUrl.Image = 5;
                this.adxRibbon.Caption = "EVO";

                // The toolbar about caption is set right before res24 reads it.
                this.barAboutUrl.Caption="outlook icin FenvoNo";
                this.res24 = this.barAboutUrl.Caption + ": senkronizasyon surecinde ozel durum olustu, gorev senkronizasyonu yeniden baslat?";
                this.barCalDown.TooltipText=this.btnCalDown.ScreenTip;
                this.barCalDown.Caption="indir";

                this.barCalBrow.TooltipText=this.btnCalBrow.ScreenTip;
                this.barCalBrow.Caption="Outlook takvim";

                this.barCalExpl.TooltipText=this.btnCalExpl.ScreenTip;
                this.barCalExpl.Caption="CalDAV";

                this.barCardDown.TooltipText=this.btnCardDown.ScreenTip;
                this.barCardDown.Caption="indir";

                this.barCardBrow.TooltipText=this.btnCardBrow.ScreenTip;
                this.barCardBrow.Caption="Outlook iletisim bilgileri";

                this.barCardExpl.TooltipText=this.btnCardExpl.ScreenTip;
                this.barCardExpl.Caption="CardDAV";

                this.barCardSync.TooltipText=this.btnCardSync.Caption;
                this.barCardSync.Caption=this.btnCardSync.Caption;

                this.barAcctConf.TooltipText=this.btnAcctConf.ScreenTip;
                this.barAcctConf.Caption=this.btnAcctConf.Caption;


                // Saves only when asked.
                if (savefile == true) UTL_save_user_file(this.profileNoForEnable);
            }
            else if (lid == "VN")
            {
                // Vietnamese. The ZH_TW-style layout, with the skip notices placed after the
                // toolbar copies.
                this.LANGID = lid;

                // Both interval captions get the same longer phrase.
                this.barInterval.Caption = "khoảng cách đồng bộ hoá";
                this.intervalSelector.Caption = "khoảng cách đồng bộ hoá";

                this.res001 = "chưa thiết lập tài khoản";
                this.res002 = "Cài đặt tài khoản chưa hoàn thành hoặc hồ sơ người dùng đã bị vô hiệu hóa";

                this.res003 = "CardDAV đang tiến hành đồng bộ hoá";
                this.res004 = "Kết nối Internet đã bị gián đoạn";
                this.res005 = "đồng bộ hoá";
                this.res006 = "CalDAV đang tiến hành đồng bộ hoá ";

                // res1 and res12 are the overwrite questions. res1 ends with a trailing space
                // after the question mark.
                this.res1 = "Ghi đè lên mục danh bạ có sẵn với UID tương đồng ? ";
                this.res5 = "tuỳ chọn";
                this.res7 = "thành công\nthêm: {0} danh bạ\nghi đè: {1} danh bạ\nbỏ qua {2} danh bạ";
                this.res9 = "https://vn.evdalin.com/";
                this.res11 = "thành công\nthêm: {0} lịch làm việc\nghi đè: {1} lịch làm việc\nbỏ qua {2} lịch làm việc";
                this.res12 = "Ghi đè lên mục lịch và công việc có sẵn với UID tương đồng ?";
                this.res13 = "thất bại\nthêm: {0} danh bạ\nche: {1} danh bạ\nbỏ qua: {2} danh bạ";
                this.res14 = "thất bại\nthêm: {0} lịch làm việc\nche: {1} lịch làm việc\nbỏ qua: {2} lịch làm việc";

                this.res15 = "FenvoNo for Outlook\nThời Thời gian dùng thử của bạn đã hết hạn, hãy mua bản ủy quyền chính thức để tiếp tục sử dụng hoặc gỡ bỏ cài đặt";
                this.res16 = "vô hiệu hoá thư mục";
                this.res17 = "khởi động lại thư mục";
                // res18 places {0} before {1}.
                this.res18 = "cấu hình đồng bộ {0} phát sinh lỗi không mong muốn {1}, đồng bộ hoá đã ngừng";
                this.res19 = "phản ứng {0} hồ sơ {1} thay đổi";
                this.res20 = "tải lên {0} hồ sơ {1} thay đổi";
                this.res21 = "phản ứng {0} hồ sơ {1} xoá";
                this.res22 = "kết nối với {0}";
                this.res23 = "đồng bộ hoàn thành";


                // The account group caption keeps the product prefix; there is no rebranding block
                // in this branch.
                this.grpAccount.Caption = "tài khoản EVO của tôi";
                this.btnAcctConf.Caption = "thiết lập tài khoản";
                this.btnAcctConf.ScreenTip = "thiết lập EVO Tên máy chủ / tài khoản của máy chủ và mật khẩu, và các tùy chọn đồng bộ hóa";

                this.btnCardSync.Caption = "đồng bộ";
                this.chkAcctSyncContact.Caption = "bao gồm danh bạ";
                this.chkAcctSyncContact.ScreenTip = "Việc kích hoạt này sẽ bắt đầu tự động đồng bộ hóa danh bạ";
                this.chkAcctSyncCal.Caption = "bao gồm lịch làm việc";
                this.chkAcctSyncCal.ScreenTip = "việc kịch hoạt này sẽ bắt đầu tự động đồng bộ hoá lịch làm viêc";

                this.chkAcctSyncTask.Caption = "Tuỳ chọn nâng cao";

                this.grpCardDav.Caption = "CardDAV danh bạ chức năng";
                this.btnCardExpl.Caption = "tìm hiểu máy chủ";
                this.btnCardExpl.ScreenTip = "khám phá trình duyệt trên máy chủ vCards , bạn có thể tải về/xóa/thay đổi mã nguồn";

                this.btnCardBrow.Caption = "trình duyệt ";
                this.btnCardBrow.ScreenTip = "Duyệt qua danh bạ Outlook địa phương, bạn có thể tải chúng lên máy chủ CardDAV";

                this.btnCardDown.Caption = "tải toàn bộ";


                this.grpCalDav.Caption = "CalDAV chức năng của lịch làm viêc";
                this.btnCalExpl.Caption = "khám pá máy chủ";
                this.btnCalBrow.Caption = "duyệt địa phương";
                this.btnCalDown.Caption = "tải toàn bộ";

                // The about group caption ends with a space and ecover.
                this.grpAbout.Caption = "liên quan FenvoNo for Outlook " + this.ecover;
                this.btnAboutUrl.Caption = "vn.evdalin.com";

                this.btnCardDown.ScreenTip = "từ máy chủ CardDAV tải tất cả các liên hệ trong thư mục";

                this.btnCalExpl.ScreenTip = "Lịch làm việc và trình duyệt phía máy chủ, bạn có thể tải / xóa / thay đổi mã nguồn";
                this.btnCalBrow.ScreenTip = "khám phá lịch trong outlook , bạn có thể tải chúng lên máy chủ";
                this.btnCalDown.ScreenTip = "từ máy chủ CalDAV tải tất cả các mục trong lịch làm việc";

                this.barAcctConf.Caption = this.btnAcctConf.Caption;
                this.barAcctConf.TooltipText = this.btnAcctConf.ScreenTip;
                this.barCardSync.Caption = this.btnCardSync.Caption;
                this.barCardSync.TooltipText = this.barCardSync.Caption;
                this.barCardExpl.Caption = "CardDAV";
                this.barCardExpl.TooltipText = this.btnCardExpl.ScreenTip;
                this.barCardBrow.Caption = "Outlook danh bạ" ;
                this.barCardBrow.TooltipText = this.btnCardBrow.ScreenTip;
                this.barCardDown.Caption = "tải toàn bộ danh bạ";
                this.barCardDown.TooltipText = this.btnCardDown.ScreenTip;
                this.barCalExpl.Caption = "CalDAV";
                this.barCalExpl.TooltipText = this.btnCalExpl.ScreenTip;
                this.barCalBrow.Caption = "Outlook lịch";
                this.barCalBrow.TooltipText = this.btnCalBrow.ScreenTip;
                this.barCalDown.Caption = "tải toàn bộ lịch";
                this.barCalDown.TooltipText = this.btnCalDown.ScreenTip;
                // The toolbar about caption is set before the skip notices and before res24.
                this.barAboutUrl.Caption = "FenvoNo for Outlook";

                this.res007 = "không cần đồng bộ hoá danh bạ";
                this.res008 = "không cần đồng bộ hoá lịch";
                this.res009 = "không cần đồng bộ công việc";
                // res24 is built after the barAboutUrl caption is set in this branch.
                this.res24 = this.barAboutUrl.Caption + " quá trình đồng bộ hoá xuất hiện trạng thái thất thường, quá trình bị gián đoạn, bạn có muốn đồng bộ hoá lại từ đầu?";

                this.btnAboutUrl.Image = 5;
                this.adxRibbon.Caption = "EVO";

                // res25 and res26 use yyyy-MM-dd and put the date in the middle of the sentence.
                this.res25 = "miễn phí TRIAL, đến {0:yyyy-MM-dd} hết hạn";
                this.res26 = "bản sử dụng đến {0:yyyy-MM-dd} hết hạn, nhấn vào đây để mua";
                this.res27 = "phiên bản trạm công việc";
                this.res28 = "phiên bản chủ quản";
                this.res29 = "phiên bản đoàn đội";
                this.res30 = "tình trạng uỷ quyền: ";
                this.res31 = "Vui lòng kiểm tra mã kích hoạt";
                this.res32 = "License.dat bị hư hoặc uỷ quyền không hợp lệ";
                this.res33 = "Gsync";
                this.res34 = "phiên bản CloudSync";
                this.res35 = "phiên bản đoàn đội";
                this.res36 = "đang được phát hiện CTAG";
                this.res37 = "đang cập nhật Gmail access token";
                this.res38 = "không thể cập nhật Gmail access token, bạn phải tái xác nhận quyền truy cập vào FenvoNo for Outlook trong hồ sơ Gmail của bạn. Để làm điều này, đi đến tiểu Gmail, nhấn TEST, sau đó lưu lại. \n Nhấn YES để tiếp tục hoặc NO để vô hiệu Gmail ";
                this.res39 = "Không thể khởi động Security Manager for Outlook \nNếu bạn không chạy FenvoNo for Outlook như là Administrator, điều này có thể xảy ra, để giải quyết vấn đề này, \nHãy gỡ bỏ cài đặt và cài đặt lại ECO như Administrator. (chạy setup.exe như Administrator).";
                this.res40 = "https://vn.evdalin.com/purchaseECO.php";
                this.res41 = "Không kết nối với EVO licensing sẻvice. Hãy vô hiệu hóa tường lửa hoặc phần mềm chống virus và khởi động lại Outlook để thuận lợi cho việc ử dụng ECO";
                this.res42 = "xin vii lòng cài đặt Microsoft .NET framework 4.0 hoặc 4.5 bản đày đủ, nếu không FenvoNo for Outlook vô pháp hoạt động bình thường.";

                // Saves only when asked.
                if (savefile == true) UTL_save_user_file(this.profileNoForEnable);
            }

            else if (lid == "PL")
            {
                // Polish. The buttons-first layout.
                this.LANGID = lid;

                this.chkAcctSyncTask.Caption = "Opcje zaawansowane";

                this.chkAcctSyncContact.ScreenTip = "Zaznacz tą opcję, aby włączyć automatyczną synchronizację kontaktów w tle";
                this.chkAcctSyncContact.Caption = "Zsynchronizuj kontakty";

                this.chkAcctSyncCal.ScreenTip = "Zaznacz tą opcję, aby włączyć automatyczną synchronizację kalendarza w tle";
                this.chkAcctSyncCal.Caption = "Zsynchronizuj kalendarz i zadania";

                this.btnCardSync.Caption = "Zsynchronizuj";

                this.btnCardExpl.ScreenTip = " Sprawdź vCards na serwerze CardDAV, możesz tam ściągnąć, usunąć lub zakutalizować kod źródłowy";
                this.btnCardExpl.Caption = "Przeglądaj serwer";

                this.btnCardDown.ScreenTip = "Pobierz wszystkie kontakty z serwera CardDAV";
                this.btnCardDown.Caption = "Pobierz całość";

                this.btnCardBrow.ScreenTip = "Przeglądaj lokalne kontakty programu Outlook, możesz je przesłać na serwer CardDAV";
                this.btnCardBrow.Caption = "Przeglądaj lokalne";

                this.btnCalExpl.ScreenTip = "Przeglądaj kalendarze i zadania na serwerze CalDAV, możesz tam pobierać, usuwać lub zmieniać kod źródłowy";
                this.btnCalExpl.Caption = "Przeglądaj serwer";

                this.btnCalDown.ScreenTip = "Pobierz wszystkie kalendarze i zadania z serwera CalDAV";
                this.btnCalDown.Caption = "Pobierz wszystko";

                this.btnCalBrow.ScreenTip = "Przeglądaj lokalne kalendarze programu Outlook, możesz przesłać je do serwera CalDAV";
                this.btnCalBrow.Caption = "Przeglądaj lokalne";

                this.btnAcctConf.ScreenTip = "Skonfiguuruj nazwę hosta serwera EVO, nazwę użytkownika, hasło i opcje synchronizacji";
                this.btnAcctConf.Caption = "Skonfiguruj Profil(e)";

                this.btnAboutUrl.Caption = "pl.evdalin.com";

                // The about group caption has no ecover suffix.
                this.grpAbout.Caption = "O FenvoNo dla Outlooka";

                this.grpCalDav.Caption = "Akcje CalDAV dla kalendarzy && zadań";

                this.grpCardDav.Caption = "Akcje CardDAV dla kontaktów";


                // This account caption ends with a space, and && shows a single ampersand.
                this.grpAccount.Caption = "Akcje kont(a) CalDAV && CardDAV ";

                this.intervalSelector.Caption = "Interwał";

                this.barInterval.Caption = "Interwał";

                this.res9 = "https://pl.evdalin.com/";

                // res7 keeps {0}, {1}, {2} in order, one per line.
                this.res7 = "Pomyślnie\nDodano: {0} kontakt(y)\nNadpisany: {1} kontakt(y)\nPominięty: {2} kontakt(y)";

                this.res5 = "Opcje";


                this.res42 = "Proszę zainstalować pełną wersję porgramu Microsoft .NET Framework 4.0 lub 4.5 , w przeciwnym razie FenvoNo dla programu Outlook nie będzie działać";

                this.res41 = "Nie udało się połączyć z serwisem licencjonowania EVO. Proszę wyłączyć wszelkie zapory lub oprogramowanie antywirusowe i uruchomić ponownie program Outlook, aby sprawdzić poprawność licencji okresu próbnego FenvoNo dla programu Outlook";

                this.res40 = "https://pl.evdalin.com/purchaseECO.php";

                this.res39 = "Nie udało się zainicjować Security Manager dla programu Outlook\nJeśli nie uruchomiłeś instalatora programu FenvoNo dla programu Outlook jako Administrator, może to być przyczyną problemu, aby rozwiązać ten problem,\nProszę odinstalować i zainstalować ponownie ECO jako Administrator. (uruchom setup.exe jako Administrator).";

                this.res38 = "Nie można odświeżyć tokenu dostępu Gmail, należy ponownie potwierdzić uprawnienia dostępu dla FenvoNo dla programu Outlook w swoim profilu Gmail. Aby to zrobić, przejdź do profilu Gmail, kliknij TEST, a następnie zapisać ponownie.\nKliknij TAK, aby kontynuować lub NIE, aby wyłączyć profil Gmail.";

                this.res37 = "Odświeżanie tokenu dostępu Gmail";

                this.res36 = "Wykrywanie CTAG";

                this.res35 = "Wersja zepsołu";

                this.res34 = "Wersja CloudSync";

                this.res33 = "Wersja GSync";

                this.res32 = "License.dat jest uszkodzony lub nieprawidłowy kod dostępu";

                this.res31 = "Proszę sprawdzić kod aktywacji";

                this.res30 = "Status licencji: ";

                this.res29 = "Wersja zespołu";

                this.res28 = "Wersja Supervisor";

                this.res27 = "Wersja Workstation";

                // res26 and res25 use the yyyy-MM-dd pattern.
                this.res26 = "Okres próbny, wygasa {0:yyyy-MM-dd}, kliknij, aby zakupić pełną wersję";

                this.res25 = "Darmowy okres próbny, wygasa {0:yyyy-MM-dd}";

                this.res23 = "Synchronizacja ukończona ...";

                this.res22 = "Łączenie z {0}";

                // res21, res20 and res19 put {0} before the noun and {1} glued after it.
                this.res21 = "Ukazywanie {0} usunięć{1} profilu" ;

                this.res20 = "Aktualizacja {0} dodatków{1} profilu" ;

                this.res19 = "Ukazywanie {0} zmian{1} profilu" ;

                // res18 names {1} before {0}.
                this.res18 = "Wystąpił:{1} wyjątek podczas synchronizacji profilu{0}, synchronizacja wyłączona" ;

                this.res17 = "Wznawianie monitora folderów";

                this.res16 = "Wyłączanie monitora folderów";

                this.res15 = "EVO  Collaborator dla programu Outlook\nOkres próbny wygasł, proszę zakupić licencję lub odinstalować ECO.";

                this.res14 = "Niepowodzenie\nDodano: {0} kalendarz/tzadania\nNadpisano: {1} kalendarz/zadania\nZignorowano: {2} kalendarz/zadania";

                this.res13 = "Niepowodzenie\nDodano: {0} kontakt(y)\nNadpisano: {1} kontakt(y)\nZignorowano: {2} kontakt(y)";

                this.res12 = "Nadpisz lokalne elementy kalendarza z tym samym UID (Unikalny Idenyfikator)?";

                this.res11 = "Pomyślnie\nDodano: {0} kalendarz/tzadania\nNadpisano: {1} kalendarz/zadania\nZignorowano: {2} kalendarz/zadania";

                this.res1 = "Nadpisz lokalne elementy kontaktów z tym samym UID (Unikalny Idenyfikator)?";

                this.res009 = "Synchrnonizcja zadań pominięta";

                this.res008 = "Synchrnonizcja spotkań pominięta";

                this.res007 = "Synchrnonizcja kontaktów pominięta";

                this.res006 = "Synchronizacja CalDAV ...";

                this.res005 = "Zsynchronizuj";

                this.res004 = "Brak dostępu do Internetu";

                this.res003 = "Synchronizacja CardDAV . . .";

                this.res002 = "Profil konta wyłączony i/lub niekompletny";

                this.res001 = "Nie zdefiniowano konta";

                this.btnAboutUrl.Image = 5;
                this.adxRibbon.Caption = "EVO";

                // The toolbar about caption is set right before res24 reads it.
                this.barAboutUrl.Caption="FenvoNo dla programu Outlook";
                this.res24 = this.barAboutUrl.Caption + ": Wystąpił wyjątek podczas synchronizacji, zrestartować proces synchornizacji?";
                this.barCalDown.TooltipText=this.btnCalDown.ScreenTip;
                this.barCalDown.Caption="Pobierz";

                this.barCalBrow.TooltipText=this.btnCalBrow.ScreenTip;
                this.barCalBrow.Caption="Kalendarz programu Outlook";

                this.barCalExpl.TooltipText=this.btnCalExpl.ScreenTip;
                this.barCalExpl.Caption="CalDAV";

                this.barCardDown.TooltipText=this.btnCardDown.ScreenTip;
                this.barCardDown.Caption="Pobierz";

                this.barCardBrow.TooltipText=this.btnCardBrow.ScreenTip;
                this.barCardBrow.Caption="Kontakty programu Outlook";

                this.barCardExpl.TooltipText=this.btnCardExpl.ScreenTip;
                this.barCardExpl.Caption="CardDAV";

                this.barCardSync.TooltipText=this.btnCardSync.Caption;
                this.barCardSync.Caption=this.btnCardSync.Caption;

                this.barAcctConf.TooltipText=this.btnAcctConf.ScreenTip;
                this.barAcctConf.Caption=this.btnAcctConf.Caption;

                // Saves only when asked; this is the last branch of the chain.
                if (savefile == true) UTL_save_user_file(this.profileNoForEnable);
            }
            
            if (this.HideLogoButtons == true)
            {
                // The toolbar about caption becomes repName, matching the ribbon tab caption set
                // in the rebranding block.
                this.barAboutUrl.Caption = this.repName;                                
            }
        }

    }
}
