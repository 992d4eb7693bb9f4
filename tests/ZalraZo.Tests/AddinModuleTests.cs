/*
 * Tests of AddinModule, each on a fresh AddinHarness with no DAV server behind it. Most change a
 * setting through a ribbon or toolbar control or a UTL_ method, call Restart() so a new module
 * starts on the same files, and check that the new instance reads the value back. The others call
 * the module's text helpers for escaping, line folding and date parsing on a started module.
 */
using System;
using System.Linq;
using System.Text;
using AddinExpress.MSO;
using Xunit;

namespace ZalraZo.Tests
{
	public class AddinModuleTests
	{
		[Fact]
		public void LanguageChosenOnTheRibbonChangesCaptionsAndIsLoadedAtNextStart()
		{
			using (AddinHarness h = new AddinHarness())
			{
				// Ribbon controls are read by their designer field names. PerformAction takes an
				// item index, so the "DE" entry is looked up by Id first.
				ADXRibbonDropDown selector = h.Control<ADXRibbonDropDown>("UiLangSelector");
				string english = h.Control<ADXRibbonButton>("btnAcctConf").Caption;
				selector.PerformAction(selector.Items.FindIndex(i => i.Id == "DE"));
				string german = h.Control<ADXRibbonButton>("btnAcctConf").Caption;
				// The captions differ only if picking the language reloaded the ribbon captions at
				// once, without a restart.
				Assert.NotEqual(english, german);

				// Restart quits and starts a new AddinModule on the same folder, so the asserts
				// below see only what was written to disk.
				h.Restart();
				Assert.Equal("DE", h.Module.LANGID);
				Assert.Equal(german, h.Control<ADXRibbonButton>("btnAcctConf").Caption);
			}
		}

		[Fact]
		public void ProfileSettingsAreSavedAndLoadedBackAtNextStart()
		{
			using (AddinHarness h = new AddinHarness())
			{
				AddinModule m = h.Module;
				// The values hold '=', ';', a trailing space, a query string, a non-ASCII letter
				// and trailing '=' signs, and each must come back unchanged from the user file.
				m.prefAccount[3] = "ann";
				m.prefPassword[3] = "p=w;d= ";
				m.prefServer[3] = "http://127.0.0.1:9/dav/?a=b";
				m.prefCardFolder[3] = "Kontakte Müller";
				m.prefSyncTokenAdr[3] = "http://radicale.org/ns/sync/QUJD==";
				m.prefSetCategory[3] = "TRUE";
				Assert.True(m.UTL_save_user_file(3));

				h.Restart();
				m = h.Module;
				Assert.Equal("ann", m.prefAccount[3]);
				Assert.Equal("p=w;d= ", m.prefPassword[3]);
				Assert.Equal("http://127.0.0.1:9/dav/?a=b", m.prefServer[3]);
				Assert.Equal("Kontakte Müller", m.prefCardFolder[3]);
				Assert.Equal("http://radicale.org/ns/sync/QUJD==", m.prefSyncTokenAdr[3]);
				Assert.Equal("TRUE", m.prefSetCategory[3]);
				// prefEnabled was never set for profile 3, so after the restart it reads as the
				// default "FALSE".
				Assert.Equal("FALSE", m.prefEnabled[3]);
				// Profile 4 was never saved, so its account reads as "".
				Assert.Equal("", m.prefAccount[4]);
			}
		}

		[Fact]
		public void ResetProfileIsDeletedAndStaysUnconfiguredAfterRestart()
		{
			using (AddinHarness h = new AddinHarness())
			{
				AddinModule m = h.Module;
				m.prefAccount[4] = "bob";
				m.prefReadonly[4] = "TRUE";
				m.prefCardFolder[4] = "Work";
				m.UTL_save_user_file(4);

				m.UTL_delete_user_file(4);
				// Deleting resets the fields to their defaults at once. The default folder name
				// for profile index 4 ends in 5.
				Assert.Equal(new[] { "", "FALSE", "CardDAV contacts 5" }, new[] { m.prefAccount[4], m.prefReadonly[4], m.prefCardFolder[4] });

				h.Restart();
				m = h.Module;
				Assert.Equal(new[] { "", "FALSE", "CardDAV contacts 5" }, new[] { m.prefAccount[4], m.prefReadonly[4], m.prefCardFolder[4] });
			}
		}

		[Fact]
		public void SyncSwitchesAndRibbonIntervalSurviveRestart()
		{
			using (AddinHarness h = new AddinHarness())
			{
				// One click on each check box turns that sync off, which is why the restart must
				// read back "FALSE".
				h.Control<ADXRibbonCheckBox>("chkAcctSyncContact").PerformClick();
				h.Control<ADXRibbonCheckBox>("chkAcctSyncCal").PerformClick();
				ADXRibbonDropDown interval = h.Control<ADXRibbonDropDown>("intervalSelector");
				interval.PerformAction(interval.Items.FindIndex(i => i.Id == "4h"));
				// "4h" is 4 × 3600 × 1000 = 14400000 ms. The toolbar list follows the ribbon to
				// index 5.
				Assert.Equal(14400000, h.Module.syncInterval);
				Assert.Equal(5, h.Control<ADXCommandBarDropDownList>("barInterval").ListIndex);

				h.Restart();
				Assert.Equal("FALSE", h.Module.prefSyncCard);
				Assert.Equal("FALSE", h.Module.prefSyncCal);
				Assert.False(h.Control<ADXRibbonCheckBox>("chkAcctSyncContact").Pressed);
				Assert.False(h.Control<ADXRibbonCheckBox>("chkAcctSyncCal").Pressed);
				Assert.Equal(14400000, h.Module.syncInterval);
				Assert.Equal(5, h.Control<ADXCommandBarDropDownList>("barInterval").ListIndex);
			}
		}

		[Fact]
		public void ToolbarIntervalSetsTheRibbonAndSurvivesRestart()
		{
			using (AddinHarness h = new AddinHarness())
			{
				// Index 7 maps to the ribbon's "24h" item, which is 24 × 3600 × 1000 = 86400000
				// ms.
				h.Control<ADXCommandBarDropDownList>("barInterval").PerformChange(7);
				Assert.Equal("24h", h.Control<ADXRibbonDropDown>("intervalSelector").SelectedItemId);
				Assert.Equal(86400000, h.Module.syncInterval);

				h.Restart();
				Assert.Equal(86400000, h.Module.syncInterval);
				Assert.Equal(7, h.Control<ADXCommandBarDropDownList>("barInterval").ListIndex);
			}
		}

		[Fact]
		public void TextSurvivesEscapeUnescapeAndFolding()
		{
			using (AddinHarness h = new AddinHarness())
			{
				AddinModule m = h.Module;
				// The text mixes commas, semicolons, backslashes, CRLF, already escaped sequences
				// and multi-byte characters, so every escape rule is used.
				string text = "Müller, Ann; C:\\new\\x.txt\r\n2nd line \\, \\; 東京 €";
				string escaped = m.SUPP_vcal_escape(text);
				Assert.DoesNotContain("\n", escaped);
				Assert.Equal(text, m.SUPP_vcal_unescape(escaped));
				// A lone LF comes back as CRLF, so the round trip is exact only for CRLF text.
				Assert.Equal("a\r\nb", m.SUPP_vcal_unescape(m.SUPP_vcal_escape("a\nb")));
				// URL unescaping drops the backslash before ':', ',' and ';' and leaves an
				// unescaped ':' as it is.
				Assert.Equal("http://x.org/a,b;c:d", m.SUPP_url_unescape("http\\://x.org/a\\,b\\;c:d"));
				Assert.Equal("C:\\dir\r\nx", m.SUPP_url_unescape(m.SUPP_url_escape("C:\\dir\r\nx")));

				// Four copies with a four-byte UTF-8 emoji make one logical line long enough to
				// need three folds.
				string line = "NOTE:" + m.SUPP_vcal_escape(string.Concat(Enumerable.Repeat(text + " 😀", 4)));
				string folded = m.SUPP_line_folding(line);
				string[] physical = folded.Split(new[] { "\r\n" }, StringSplitOptions.None);
				Assert.Equal(4, physical.Length);
				// Every physical line is limited to 75 UTF-8 bytes, not 75 characters, and each
				// continuation starts with a space.
				Assert.All(physical, l => Assert.InRange(Encoding.UTF8.GetByteCount(l), 1, 75));
				Assert.All(physical.Skip(1), l => Assert.StartsWith(" ", l));
				// Removing every CRLF-space pair has to give back the unfolded line byte for byte.
				Assert.Equal(line, folded.Replace("\r\n ", ""));
				// A line that already fits is returned unchanged.
				Assert.Equal("UID:abc", m.SUPP_line_folding("UID:abc"));
			}
		}

		[Fact]
		public void RevAndDateFormsTheCallersPassAreRead()
		{
			using (AddinHarness h = new AddinHarness())
			{
				AddinModule m = h.Module;
				// Every REV form below means 03:04:05 UTC, compared in local time. For example,
				// "04:04:05+01:00" minus one hour gives 03:04:05 UTC.
				DateTime utc = new DateTime(2024, 1, 2, 3, 4, 5, DateTimeKind.Utc).ToLocalTime();
				// REV of events and tasks, the contacts' REV fallback and reminder time, fractions, offsets
				foreach (string rev in new[] { "20240102T030405Z", "2024-01-02T03:04:05Z", "2024-01-02T03:04:05.000Z", "2024-01-02T04:04:05+01:00" })
				{
					DateTime dt = new DateTime();
					Assert.True(m.UTL_convert_rev_to_datetime(rev, ref dt), rev);
					Assert.Equal(utc, dt);
				}
				// values without a zone stay as written: UNTIL of a date, the parser's local times, EXDATE with the start time
				foreach (string local in new[] { "2024-05-31T23:59:59", "2024-05-31 23:59:59", "20240531T235959" })
				{
					DateTime dt = new DateTime();
					Assert.True(m.UTL_convert_rev_to_datetime(local, ref dt), local);
					Assert.Equal(new DateTime(2024, 5, 31, 23, 59, 59), dt);
				}
				DateTime day = new DateTime();
				// A date with no time part gives local midnight of that day.
				Assert.True(m.UTL_convert_rev_to_datetime("20240531", ref day));
				Assert.Equal(new DateTime(2024, 5, 31), day);
				// A day/month/year form is refused, and the method returns false.
				Assert.False(m.UTL_convert_rev_to_datetime("31/05/2024", ref day));

				// Zimbra's UNTIL at 12:59:59 UTC stands for that whole day, wherever the user is
				DateTime zimbra = new DateTime();
				Assert.True(m.UTL_convert_rev_to_datetime_zimbra("2024-05-31T12:59:59Z", ref zimbra));
				Assert.Equal(new DateTime(2024, 5, 31), zimbra);
			}
		}
	}
}
