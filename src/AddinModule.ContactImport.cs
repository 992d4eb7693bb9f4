/*
 * Turns one parsed vCard into an Outlook contact: it creates a new contact item or updates an
 * existing one, copies the card's fields onto it, attaches its photo and file attachments, then
 * saves it into the profile's contact folder. UTL_create_contact first writes any photo to a
 * temporary file. It then fills the item field by field from vcf.ContactItem and collects sync
 * metadata in a side dictionary. Finally it hands that dictionary to
 * SUPP_dump_vobjextension_to_localfile under the item's EntryID and regenerates a vCard through
 * UTL_make_vcard3_from_outlook_contact. The program-wide sets ItemEntryIdChangedByProgram and
 * ItemEntryIdAddedByProgram, the bIgnoreEvent flag and the per-profile itemsEvents and
 * contactDupePrevention are updated around each save.
 */
using System;
using System.IO;
using System.Net;
using System.Drawing;
using System.Drawing.Imaging;
using Microsoft.Office.Interop.Outlook;
using Outlook = Microsoft.Office.Interop.Outlook;
using CardDav.Card;


namespace ZalraZo
{

	public partial class AddinModule
	{
		/// <summary>
		/// The id argument indexes every per-profile array used below (prefAccount, prefPassword,
		/// prefSetCategory, contactFolderID, itemsEvents and the others). A non-empty
		/// locate_contact_entryid selects the update path and an empty or null one the add path.
		/// The method returns true whenever it reaches its end.
		/// </summary>
		public bool UTL_create_contact(vCard vcf, int id, string locate_contact_entryid, string davname, string etag, string callerid) {

			// Each SUPP_vcal_unescape call below receives this flag, so the unescaping may differ
			// for the profile whose number equals gmailprofileno.
			bool workingWithGmailContact = false;
			if (id == this.gmailprofileno) workingWithGmailContact = true;

			// Metadata that has no Outlook field; it is stored per EntryID at the end. DAVNAME is
			// always present, and ETAG only when a non-empty one was given.
			var addtionalProperties = new System.Collections.Generic.Dictionary<string, string>();
			addtionalProperties.Add ("DAVNAME", davname);
			if (etag != null && etag != "") {
				addtionalProperties.Add ("ETAG", etag);
			}
				
			// save to tmp image file
			string exportedPhotoFile = "";
			// A photo needs both the raw value (PHOTODATA) and its parameter string (PHOTOPARA);
			// an empty value skips photo handling altogether.
			if (vcf.ContactItem.ContainsKey ("PHOTODATA") && vcf.ContactItem.ContainsKey ("PHOTOPARA")) {
				var photoPara = vcf.ContactItem ["PHOTOPARA"];
				var photoData = vcf.ContactItem ["PHOTODATA"];
				if (photoData.Length > 0) {
					var photoInfo = new System.Collections.Generic.Dictionary <string, string>();
					var cropBox = new Rectangle();
					// Only the text before the first colon holds parameters, and these are split
					// on semicolons, for example ATTACH;ENCODING=B;TYPE=JPEG gives three entries.
					var arrayPara = photoPara.Split(':');
					var arrayAttr = arrayPara[0].Split(';');
					// The upper-cased parameters go into a fixed array of eight slots, so the loop
					// stops at index 8 and later parameters are not looked at.
					var arrayProperties = new string[8];
					for (var pi = 0; pi < arrayAttr.Length ; pi++) {
						if (pi == 8) break;
						arrayProperties[pi] = arrayAttr[pi].ToUpper();
						if (pi > 0) {	// index 0 is "ATTACH" as of now anyway
							// A crop parameter such as
							// X-ABCROP-RECTANGLE=ABCLIPRECT_1&10&20&100&80&... splits on '=' and
							// then '&', giving X=10, Y=20, Width=100, Height=80. The rectangle
							// stays all zero when no such parameter exists or it has fewer than
							// five '&' fields.
							var arrayPairData = arrayProperties[pi].Split('=');
							if (arrayPairData.Length >= 2 && arrayPairData[0] == "X-ABCROP-RECTANGLE") {
                                                    		var arrayXData = arrayPairData[1].Split('&');
								if (arrayXData.Length >= 5 && arrayXData[0] == "ABCLIPRECT_1") {
									cropBox.X = Convert.ToInt32(arrayXData[1]);
									cropBox.Y = Convert.ToInt32(arrayXData[2]);
									cropBox.Width = Convert.ToInt32(arrayXData[3]);
									cropBox.Height = Convert.ToInt32(arrayXData[4]);
								}
							}
							// photoInfo is used as a set of whole parameter strings like
							// TYPE=JPEG; the value part is always empty.
							if (!photoInfo.ContainsKey (arrayProperties [pi]))
								photoInfo.Add (arrayProperties[pi], "");
						}
					}
					// The parameters were upper-cased above, so a VALUE=uri parameter arrives here
					// as VALUE=URI and takes this download branch.
					if (photoInfo.ContainsKey ("VALUE=uri") || photoInfo.ContainsKey ("VALUE=URI") || photoInfo.ContainsKey ("value=uri")) {
						try {
							if (photoData.StartsWith ("https://")) {
								
								Uri photoUri;
								// A download is made only for an absolute https URI whose host
								// ends with contacts.icloud.com or gateway.icloud.com, compared
								// without case. Any other URI leaves exportedPhotoFile empty, so
								// no picture is added.
								if (Uri.TryCreate (photoData, UriKind.Absolute, out photoUri) &&
									photoUri.Scheme == Uri.UriSchemeHttps &&
									(photoUri.Host.EndsWith ("contacts.icloud.com", StringComparison.OrdinalIgnoreCase) ||
									photoUri.Host.EndsWith ("gateway.icloud.com", StringComparison.OrdinalIgnoreCase))) {
									// The temporary name is a fresh GUID, with a .jpg or .png
									// extension when the TYPE parameter says so, and no extension
									// otherwise.
									exportedPhotoFile = Path.Combine (Path.GetTempPath (), Guid.NewGuid ().ToString ());
									if (photoInfo.ContainsKey ("TYPE=JPEG")) {
										exportedPhotoFile = Path.Combine (Path.GetTempPath (), Guid.NewGuid ().ToString () + ".jpg");
									} else if (photoInfo.ContainsKey ("TYPE=PNG")) {
										exportedPhotoFile = Path.Combine (Path.GetTempPath (), Guid.NewGuid ().ToString () + ".png");
									}
									HttpWebRequest request = (HttpWebRequest)WebRequest.Create (photoData);
									request.PreAuthenticate = true;
									// The request carries the same account name and password that
									// the profile uses for its server.
									request.Credentials = new NetworkCredential (prefAccount [id], prefPassword [id]);
									byte[] data;
									// The whole response body is buffered in memory first and then
									// written to the temporary file in one call.
									using (WebResponse response = request.GetResponse ())
									using (Stream apiStream = response.GetResponseStream ())
									using (MemoryStream whole = new MemoryStream ()) {
										apiStream.CopyTo (whole);
										data = whole.ToArray ();
									}
									FileStream fs = new FileStream (exportedPhotoFile, FileMode.Create);
									using (BinaryWriter writer = new BinaryWriter (fs)) {
										writer.Write (data);
										fs.Close ();
										writer.Close ();
									}
								}
							}
						} catch  { exportedPhotoFile = ""; }
					} else if (photoInfo.ContainsKey ("ENCODING=B") || photoInfo.ContainsKey ("ENCODING=BASE64") || photoInfo.ContainsKey ("BASE64")) {
						// Inline base64 photo. Any failure in decoding, writing or cropping is
						// caught and clears exportedPhotoFile, so the contact simply gets no
						// picture.
						try {
							byte[] imageBytes = Convert.FromBase64String(photoData);
							exportedPhotoFile = Path.Combine (Path.GetTempPath (), Guid.NewGuid ().ToString ());
							if (photoInfo.ContainsKey ("TYPE=JPEG")) {
								exportedPhotoFile = Path.Combine (Path.GetTempPath (), Guid.NewGuid ().ToString () + ".jpg");
							}
							// CreateNew throws if the GUID-named file already exists, which leads
							// to the catch below.
							var fs = new FileStream (exportedPhotoFile, FileMode.CreateNew);
							fs.Write (imageBytes, 0, imageBytes.Length);
							fs.Flush ();
							fs.Close ();
							// Cropping is done only for JPEG data; other inline types are attached
							// exactly as decoded.
							if (photoInfo.ContainsKey ("TYPE=JPEG")) {
								// if there is area defined
								var fs1 = new FileStream(exportedPhotoFile, FileMode.Open);
								var img1 = new Bitmap (fs1);
								// A crop box equal to the whole image, for example 0,0,200,200 on
								// a 200x200 picture, needs no resampling.
								if (cropBox.X == 0 && cropBox.Y == 0 && cropBox.Width == img1.Width && cropBox.Height == img1.Height) {
									// we ignore
									fs1.Close();
								} else if (cropBox.X == 0 && cropBox.Y == 0 && cropBox.Width == 0 && cropBox.Height == 0) {
									// just nothing, eg. 1:1 with abc1.jpg abc2.jpg abc3.jpg
									fs1.Close();
								} else if (cropBox.X + cropBox.Width <= img1.Width && cropBox.Y + cropBox.Height <= img1.Height) {
									// we resample new image with abclrecrt
									var newimg1 = SUPP_crop_image (img1, cropBox);
									// The cropped image is re-encoded as JPEG at quality 90. For
									// example, a box of 10,20,100,80 on a 300x300 image passes the
									// bounds check above (110 <= 300, 100 <= 300) and gives a
									// 100x80 picture.
									var myEncoderParameter = new System.Drawing.Imaging.EncoderParameter (Encoder.Quality, 90L);
									fs1.Close();
									// SUPP_get_encoder_info looks up the JPEG codec; the cropped
									// copy is saved under the old path with .JPG appended.
									var myImageEncoderInfo = SUPP_get_encoder_info("image/jpeg");
									if (myImageEncoderInfo != null) {
										var myEncoderParameters = new EncoderParameters(1);
										myEncoderParameters.Param [0] = myEncoderParameter;
										newimg1.Save (exportedPhotoFile + ".JPG", myImageEncoderInfo, myEncoderParameters);
									}
									newimg1.Dispose ();
									// The uncropped file is removed and the path switched to the
									// .JPG copy, so the cleanup at the end deletes the right file.
									var f1 = new FileInfo (exportedPhotoFile);
									if (f1.Exists) {
										f1.Delete ();
										exportedPhotoFile += ".JPG";
									}
								} else {
									// weird, we just close
									fs1.Close ();
								}
								img1.Dispose ();
							}
						} catch (System.Exception) {
							exportedPhotoFile = "";
						}
					}
				}
			}

			// Contact ends up as either the existing item or a new unsaved one; the field copying
			// below works the same on both.
			ContactItem Contact = null;

			Outlook._Application oApp;

			oApp = CurrentInstance.OutlookApp;

			// When the stored EntryID no longer yields an item, a new contact is created and the
			// entry ID is cleared. The add path at the end is then taken instead of the update
			// path.
			if (locate_contact_entryid != null && locate_contact_entryid != "") {

				Contact = (Outlook.ContactItem) oApp.ActiveExplorer().Session.GetItemFromID (locate_contact_entryid, System.Reflection.Missing.Value);
				if (Contact == null) {
					Contact = oApp.CreateItem (OlItemType.olContactItem) as Outlook.ContactItem;
					locate_contact_entryid = "";
				}

			} else {

				Contact = oApp.CreateItem (OlItemType.olContactItem) as Outlook.ContactItem;
			}




			// The card's UID is kept with the side metadata, not on the Outlook item.
			if (vcf.ContactItem.ContainsKey ("UID")) {
				if (!addtionalProperties.ContainsKey ("UID")) {
					addtionalProperties.Add ("UID", vcf.ContactItem ["UID"]);
				}

			}


			// Fields that are cleared to an empty string when the card lacks them, like this one,
			// stay in step with the server on updates. Fields set only when present (Spouse,
			// Department and others below) keep their old Outlook value.
			if (vcf.ContactItem.ContainsKey ("FirstName")) {
				Contact.FirstName = this.SUPP_vcal_unescape (vcf.ContactItem ["FirstName"], workingWithGmailContact
				);
			} else {
				Contact.FirstName = "";
			}


			if (vcf.ContactItem.ContainsKey ("LastName")) {
				Contact.LastName = this.SUPP_vcal_unescape (vcf.ContactItem ["LastName"], workingWithGmailContact
				);
			} else {
				Contact.LastName = "";
			}


			if (vcf.ContactItem.ContainsKey ("MiddleName")) {
				Contact.MiddleName = this.SUPP_vcal_unescape (vcf.ContactItem ["MiddleName"], workingWithGmailContact
				);
			} else {
				Contact.MiddleName = "";
			}


			if (vcf.ContactItem.ContainsKey ("Title")) {
				Contact.Title = this.SUPP_vcal_unescape (vcf.ContactItem ["Title"], workingWithGmailContact
				);
			} else {
				Contact.Title = "";
			}


			if (vcf.ContactItem.ContainsKey ("Suffix")) {
				Contact.Suffix = this.SUPP_vcal_unescape (vcf.ContactItem ["Suffix"], workingWithGmailContact
				);
			} else {
				Contact.Suffix = "";
			}


			// FullName is taken from the card only when the item still has no full name after the
			// name parts above were set.
			if ((Contact.FullName == null) || ((Contact.FullName != null) && (Contact.FullName.Length == 0))) {
				if (vcf.ContactItem.ContainsKey ("FullName")) {
					Contact.FullName = this.SUPP_vcal_unescape (vcf.ContactItem ["FullName"], workingWithGmailContact
					);
				}
			}


			if (vcf.ContactItem.ContainsKey ("Spouse")) {
				Contact.Spouse = this.SUPP_vcal_unescape (vcf.ContactItem ["Spouse"], workingWithGmailContact
				);
			}


			if (vcf.ContactItem.ContainsKey ("Categories")) {
				// vCard separates categories with commas and Outlook with semicolons, so
				// Friends,Work becomes Friends;Work. Without categories in the card, the profile's
				// category name is applied when prefSetCategory is "TRUE" and a name is
				// configured.
				Contact.Categories = vcf.ContactItem ["Categories"].Replace(",", ";");
			} else if (this.prefSetCategory [id] == "TRUE" 
				&& this.prefSetCategoryName [id].Length > 0) {
				Contact.Categories = this.prefSetCategoryName [id];
			}




			var EMAIL_ADD = "";
			var EMAIL_ADD2 = "";
			if (vcf.ContactItem.ContainsKey ("Email1Address")) {
				EMAIL_ADD = vcf.ContactItem ["Email1Address"];
				Contact.Email1Address = vcf.ContactItem ["Email1Address"];
				Contact.Email1AddressType = "SMTP";
			} else {
				Contact.Email1Address = "";
			}


			if (vcf.ContactItem.ContainsKey ("Email2Address")) {
				if (EMAIL_ADD != vcf.ContactItem ["Email2Address"]) {
					EMAIL_ADD2 = vcf.ContactItem ["Email2Address"];
					Contact.Email2Address = vcf.ContactItem ["Email2Address"];
					Contact.Email2AddressType = "SMTP";
				}
			} else {
				Contact.Email2Address = "";
			}


			// The third address must differ from both earlier ones to be written.
			if (vcf.ContactItem.ContainsKey ("Email3Address")) {
				if (EMAIL_ADD != vcf.ContactItem ["Email3Address"] &&
					EMAIL_ADD2 != vcf.ContactItem ["Email3Address"]) {
					Contact.Email3Address = vcf.ContactItem ["Email3Address"];
					Contact.Email3AddressType = "SMTP";
				}
			} else {
				Contact.Email3Address = "";
			}


			if (vcf.ContactItem.ContainsKey ("CompanyName")) {
				Contact.CompanyName = this.SUPP_vcal_unescape (vcf.ContactItem ["CompanyName"], workingWithGmailContact
				);
			} else {
				Contact.CompanyName = "";
			}


			if (vcf.ContactItem.ContainsKey ("Department")) {
				Contact.Department = this.SUPP_vcal_unescape (vcf.ContactItem ["Department"], workingWithGmailContact
				);
			}

			if (vcf.ContactItem.ContainsKey ("JobTitle")) {
				Contact.JobTitle = this.SUPP_vcal_unescape (vcf.ContactItem ["JobTitle"], workingWithGmailContact
				);
			} else {
				Contact.JobTitle = "";
			}
			// Dates are copied only when the profile's birthday switch is the string "FALSE". A
			// date must be exactly 10 characters, the yyyy-mm-dd form.
			if (prefDisableBirthday[id] == "FALSE") {
				if (vcf.ContactItem.ContainsKey ("Birthday") && vcf.ContactItem ["Birthday"].Length == 10) {
					// Year 0001 is rewritten to 1901 in the card dictionary itself before parsing,
					// so 0001-04-12 becomes 1901-04-12.
					if (vcf.ContactItem ["Birthday"].StartsWith ("0001-")) {
						vcf.ContactItem ["Birthday"] = vcf.ContactItem ["Birthday"].Replace ("0001-", "1901-");
					}
					DateTime outputBirthday;
					// Parsing uses the fixed culture_en culture and dtstyles settings from
					// elsewhere in the class, so the result does not depend on the machine's
					// locale.
					DateTime.TryParse (vcf.ContactItem ["Birthday"], culture_en, dtstyles, out outputBirthday);
					Contact.Birthday = outputBirthday;
				}


				if (vcf.ContactItem.ContainsKey ("Anniversary") && vcf.ContactItem ["Anniversary"].Length == 10) {
					if (vcf.ContactItem ["Anniversary"].StartsWith ("0001-")) {
						vcf.ContactItem ["Anniversary"] = vcf.ContactItem ["Anniversary"].Replace ("0001-", "1901-");
					}
					DateTime outputAnnivesary;
					DateTime.TryParse (vcf.ContactItem ["Anniversary"], culture_en, dtstyles, out outputAnnivesary);
					Contact.Anniversary = outputAnnivesary;
				}
			}

			// PRODID is kept both in the item's User3 field and in the side metadata.
			if (vcf.ContactItem.ContainsKey ("PRODID")) {
				Contact.User3 = vcf.ContactItem ["PRODID"];
				if (!addtionalProperties.ContainsKey ("PRODID")) {
					addtionalProperties.Add ("PRODID", vcf.ContactItem ["PRODID"]);
				}

			}


			// REV is accepted in two shapes: the 20-character extended form 2011-09-15T09:47:19Z,
			// checked at its separator positions, or the 16-character basic form 20110915T094719Z.
			// Any other length or layout is dropped, and then neither User2 nor the metadata gets
			// a REV.
			if (vcf.ContactItem.ContainsKey ("REV")) {
				if (vcf.ContactItem ["REV"].Length == 20) {//2011-09-15T09:47:19Z
					if (vcf.ContactItem ["REV"].Substring (4, 1) == "-" 
						&& vcf.ContactItem ["REV"].Substring (7, 1) == "-" 
						&& vcf.ContactItem ["REV"].Substring (10, 1) == "T" 
						&& vcf.ContactItem ["REV"].Substring (13, 1) == ":" 
						&& vcf.ContactItem ["REV"].Substring (16, 1) == ":" 
						&& vcf.ContactItem ["REV"].Substring (19, 1) == "Z") {
						Contact.User2 = vcf.ContactItem ["REV"];
						if (!addtionalProperties.ContainsKey ("REV")) {
							addtionalProperties.Add ("REV", vcf.ContactItem ["REV"]);
						}
					}
				} else if (vcf.ContactItem ["REV"].Length == 16) {//20110915T094719Z
					if (vcf.ContactItem["REV"].Substring (8, 1) == "T" 
						&& vcf.ContactItem ["REV"].Substring (15, 1) == "Z") {
						Contact.User2 = vcf.ContactItem ["REV"];
						if (!addtionalProperties.ContainsKey ("REV")) {
							addtionalProperties.Add ("REV", vcf.ContactItem ["REV"]);
						}
					}
				}

			}

			// A card whose X-EVO-VCARD-SOURCE is ACCOUNTS is flagged in the metadata so that it is
			// not written back to the server.
			if (vcf.ContactItem.ContainsKey ("X-EVO-VCARD-SOURCE") && vcf.ContactItem ["X-EVO-VCARD-SOURCE"] == "ACCOUNTS") {
				// prevent writing back
				addtionalProperties.Add ("X-EVO-VCARD-STATUS", "PROTECT-CLOUD-VCARD");
			}

			if (vcf.ContactItem.ContainsKey ("X-REMAIN-ITEMS")) {
				// The leftover vCard lines are stored escaped with SUPP_vcal_escape, the reverse
				// of the unescaping used for visible fields.
				addtionalProperties.Add ("X-REMAIN-ITEMS",  this.SUPP_vcal_escape(vcf.ContactItem ["X-REMAIN-ITEMS"]));
			}



			// The address component fields are blanked when missing. The combined OtherAddress,
			// HomeAddress and BusinessAddress strings are written after their parts and only when
			// present.
			if (vcf.ContactItem.ContainsKey ("OtherAddressPostOfficeBox")) {
				Contact.OtherAddressPostOfficeBox = this.SUPP_vcal_unescape (vcf.ContactItem ["OtherAddressPostOfficeBox"], workingWithGmailContact
				);
			} else {
				Contact.OtherAddressPostOfficeBox = "";
			}


			if (vcf.ContactItem.ContainsKey ("OtherAddressStreet")) {
				Contact.OtherAddressStreet = this.SUPP_vcal_unescape (vcf.ContactItem ["OtherAddressStreet"], workingWithGmailContact
				);
			} else {
				Contact.OtherAddressStreet = "";
			}


			if (vcf.ContactItem.ContainsKey ("OtherAddressCity")) {
				Contact.OtherAddressCity = this.SUPP_vcal_unescape (vcf.ContactItem ["OtherAddressCity"], workingWithGmailContact
				);
			} else {
				Contact.OtherAddressCity = "";
			}


			if (vcf.ContactItem.ContainsKey ("OtherAddressState")) {
				Contact.OtherAddressState = this.SUPP_vcal_unescape (vcf.ContactItem ["OtherAddressState"], workingWithGmailContact
				);
			} else {
				Contact.OtherAddressState = "";
			}


			if (vcf.ContactItem.ContainsKey ("OtherAddressPostalCode")) {
				Contact.OtherAddressPostalCode = this.SUPP_vcal_unescape (vcf.ContactItem ["OtherAddressPostalCode"], workingWithGmailContact
				);
			} else {
				Contact.OtherAddressPostalCode = "";
			}


			if (vcf.ContactItem.ContainsKey ("OtherAddressCountry")) {
				Contact.OtherAddressCountry = this.SUPP_vcal_unescape (vcf.ContactItem ["OtherAddressCountry"], workingWithGmailContact
				);
			} else {
				Contact.OtherAddressCountry = "";
			}


			if (vcf.ContactItem.ContainsKey ("OtherAddress")) {
				Contact.OtherAddress = this.SUPP_vcal_unescape (vcf.ContactItem ["OtherAddress"], workingWithGmailContact
				);
			}


			if (vcf.ContactItem.ContainsKey ("HomeAddressPostOfficeBox")) {
				Contact.HomeAddressPostOfficeBox = this.SUPP_vcal_unescape (vcf.ContactItem ["HomeAddressPostOfficeBox"], workingWithGmailContact
				);
			} else {
				Contact.HomeAddressPostOfficeBox = "";
			}


			if (vcf.ContactItem.ContainsKey ("HomeAddressStreet")) {
				Contact.HomeAddressStreet = this.SUPP_vcal_unescape (vcf.ContactItem ["HomeAddressStreet"], workingWithGmailContact
				);
			} else {
				Contact.HomeAddressStreet = "";
			}


			if (vcf.ContactItem.ContainsKey ("HomeAddressCity")) {
				Contact.HomeAddressCity = this.SUPP_vcal_unescape (vcf.ContactItem ["HomeAddressCity"], workingWithGmailContact
				);
			} else {
				Contact.HomeAddressCity = "";
			}


			if (vcf.ContactItem.ContainsKey ("HomeAddressState")) {
				Contact.HomeAddressState = this.SUPP_vcal_unescape (vcf.ContactItem ["HomeAddressState"], workingWithGmailContact
				);
			} else {
				Contact.HomeAddressState = "";
			}


			if (vcf.ContactItem.ContainsKey ("HomeAddressPostalCode")) {
				Contact.HomeAddressPostalCode = this.SUPP_vcal_unescape (vcf.ContactItem ["HomeAddressPostalCode"], workingWithGmailContact
				);
			} else {
				Contact.HomeAddressPostalCode = "";
			}


			if (vcf.ContactItem.ContainsKey ("HomeAddressCountry")) {
				Contact.HomeAddressCountry = this.SUPP_vcal_unescape (vcf.ContactItem ["HomeAddressCountry"], workingWithGmailContact
				);
			} else {
				Contact.HomeAddressCountry = "";
			}


			if (vcf.ContactItem.ContainsKey ("HomeAddress")) {
				Contact.HomeAddress = this.SUPP_vcal_unescape (vcf.ContactItem ["HomeAddress"], workingWithGmailContact
				);
			}

			if (vcf.ContactItem.ContainsKey ("BusinessAddressPostOfficeBox")) {
				Contact.BusinessAddressPostOfficeBox = this.SUPP_vcal_unescape (vcf.ContactItem ["BusinessAddressPostOfficeBox"], workingWithGmailContact
				);
			} else {
				Contact.BusinessAddressPostOfficeBox = "";
			}


			if (vcf.ContactItem.ContainsKey ("BusinessAddressStreet")) {
				Contact.BusinessAddressStreet = this.SUPP_vcal_unescape (vcf.ContactItem ["BusinessAddressStreet"], workingWithGmailContact
				);
			} else {
				Contact.BusinessAddressStreet = "";
			}


			if (vcf.ContactItem.ContainsKey ("BusinessAddressCity")) {
				Contact.BusinessAddressCity = this.SUPP_vcal_unescape (vcf.ContactItem ["BusinessAddressCity"], workingWithGmailContact
				);
			} else {
				Contact.BusinessAddressCity = "";
			}


			if (vcf.ContactItem.ContainsKey ("BusinessAddressState")) {
				Contact.BusinessAddressState = this.SUPP_vcal_unescape (vcf.ContactItem ["BusinessAddressState"], workingWithGmailContact
				);
			} else {
				Contact.BusinessAddressState = "";
			}


			if (vcf.ContactItem.ContainsKey ("BusinessAddressPostalCode")) {
				Contact.BusinessAddressPostalCode = this.SUPP_vcal_unescape (vcf.ContactItem ["BusinessAddressPostalCode"], workingWithGmailContact
				);
			} else {
				Contact.BusinessAddressPostalCode = "";
			}


			if (vcf.ContactItem.ContainsKey ("BusinessAddressCountry")) {
				Contact.BusinessAddressCountry = this.SUPP_vcal_unescape (vcf.ContactItem ["BusinessAddressCountry"], workingWithGmailContact
				);
			} else {
				Contact.BusinessAddressCountry = "";
			}


			if (vcf.ContactItem.ContainsKey ("BusinessAddress")) {
				Contact.BusinessAddress = this.SUPP_vcal_unescape (vcf.ContactItem ["BusinessAddress"], workingWithGmailContact
				);
			}


			// Telephone numbers pass through the same unescaping as text fields.
			if (vcf.ContactItem.ContainsKey ("PrimaryTelephoneNumber")) {
				Contact.PrimaryTelephoneNumber = this.SUPP_vcal_unescape (vcf.ContactItem ["PrimaryTelephoneNumber"], workingWithGmailContact
				);
			} else {
				Contact.PrimaryTelephoneNumber = "";
			}


			if (vcf.ContactItem.ContainsKey ("CompanyMainTelephoneNumber")) {
				Contact.CompanyMainTelephoneNumber = this.SUPP_vcal_unescape (vcf.ContactItem ["CompanyMainTelephoneNumber"], workingWithGmailContact
				);
			} else {
				Contact.CompanyMainTelephoneNumber = "";
			}


			if (vcf.ContactItem.ContainsKey ("PagerNumber")) {
				Contact.PagerNumber = this.SUPP_vcal_unescape (vcf.ContactItem ["PagerNumber"], workingWithGmailContact
				);
			}

			if (vcf.ContactItem.ContainsKey ("MobileTelephoneNumber")) {
				Contact.MobileTelephoneNumber = this.SUPP_vcal_unescape (vcf.ContactItem ["MobileTelephoneNumber"], workingWithGmailContact
				);
			} else {
				Contact.MobileTelephoneNumber = "";
			}


			if (vcf.ContactItem.ContainsKey ("BusinessTelephoneNumber")) {
				Contact.BusinessTelephoneNumber = this.SUPP_vcal_unescape (vcf.ContactItem ["BusinessTelephoneNumber"], workingWithGmailContact
				);
			} else {
				Contact.BusinessTelephoneNumber = "";
			}


			if (vcf.ContactItem.ContainsKey ("Business2TelephoneNumber")) {
				Contact.Business2TelephoneNumber = this.SUPP_vcal_unescape (vcf.ContactItem ["Business2TelephoneNumber"], workingWithGmailContact
				);
			} else {
				Contact.Business2TelephoneNumber = "";
			}


			if (vcf.ContactItem.ContainsKey ("BusinessFaxNumber")) {
				Contact.BusinessFaxNumber = this.SUPP_vcal_unescape (vcf.ContactItem ["BusinessFaxNumber"], workingWithGmailContact
				);
			} else {
				Contact.BusinessFaxNumber = "";
			}


			if (vcf.ContactItem.ContainsKey ("HomeFaxNumber")) {
				Contact.HomeFaxNumber = this.SUPP_vcal_unescape (vcf.ContactItem ["HomeFaxNumber"], workingWithGmailContact
				);
			} else {
				Contact.HomeFaxNumber = "";
			}


			if (vcf.ContactItem.ContainsKey ("HomeTelephoneNumber")) {
				Contact.HomeTelephoneNumber = this.SUPP_vcal_unescape (vcf.ContactItem ["HomeTelephoneNumber"], workingWithGmailContact
				);
			} else {
				Contact.HomeTelephoneNumber = "";
			}


			if (vcf.ContactItem.ContainsKey ("Home2TelephoneNumber")) {
				Contact.Home2TelephoneNumber = this.SUPP_vcal_unescape (vcf.ContactItem ["Home2TelephoneNumber"], workingWithGmailContact
				);
			} else {
				Contact.Home2TelephoneNumber = "";
			}


			// WebPage2 and WebPage3 fill the business and personal home pages and take precedence
			// over the plain WebPage. WebPage is only cleared when none of the three exists.
			if (vcf.ContactItem.ContainsKey ("WebPage2") || vcf.ContactItem.ContainsKey ("WebPage3")) {
				if (vcf.ContactItem.ContainsKey ("WebPage2")) {
					Contact.BusinessHomePage = this.SUPP_url_unescape (vcf.ContactItem ["WebPage2"]);
				}
				if (vcf.ContactItem.ContainsKey ("WebPage3")) {
					Contact.PersonalHomePage = this.SUPP_url_unescape (vcf.ContactItem ["WebPage3"]);
				}
			} else if (vcf.ContactItem.ContainsKey ("WebPage")) {
				Contact.WebPage = this.SUPP_url_unescape (vcf.ContactItem ["WebPage"]);
			} else {
				Contact.WebPage = "";
			}


			if (vcf.ContactItem.ContainsKey ("IMAddress")) {
				if (vcf.ContactItem.ContainsKey ("IMAddressServiceType")) {
					// The service type is split on ':', so xmpp:Jabber gives protocol xmpp and
					// service Jabber. Anything that does not split into exactly two parts is not
					// recorded.
					string[] protocolAndService = System.Text.RegularExpressions.Regex.Split (vcf.ContactItem ["IMAddressServiceType"], ":");
					if (protocolAndService.Length == 2) {
						if (!addtionalProperties.ContainsKey ("X-IMPP-PROTOCOL-TYPE")) {
							addtionalProperties.Add ("X-IMPP-PROTOCOL-TYPE", protocolAndService [0]);
						}
						if (!addtionalProperties.ContainsKey ("X-IMPP-SERVICE-TYPE")) {
							addtionalProperties.Add ("X-IMPP-SERVICE-TYPE", protocolAndService [1]);
						}
					}
				}
				Contact.IMAddress = vcf.ContactItem ["IMAddress"];
			} else {
				Contact.IMAddress = "";
			}


			var infoStr = "";
			// Read-only cards get a notice line in front of their notes.
			if (vcf.ContactItem.ContainsKey ("X-EVO-VCARD-SOURCE") && vcf.ContactItem ["X-EVO-VCARD-SOURCE"] == "ACCOUNTS") {
				infoStr =  this.SUPP_vcal_unescape("*** TO RESPECT SERVER REGULATION, THIS CONTACT WILL BE READ-ONLY UNDER OUTLOOK ***\n", false);
			}
			// The notice is joined with the card's notes before the whole text is unescaped. A
			// card with no notes of its own gets the notice alone as its body, and any other card
			// without notes keeps the item's existing body.
			if (vcf.ContactItem.ContainsKey ("Body")) {
				Contact.Body = this.SUPP_vcal_unescape (infoStr + vcf.ContactItem ["Body"], workingWithGmailContact);
			} else if (vcf.ContactItem.ContainsKey ("X-EVO-VCARD-SOURCE") && vcf.ContactItem ["X-EVO-VCARD-SOURCE"] == "ACCOUNTS") {
				Contact.Body = infoStr;
			}


			if (vcf.ContactItem.ContainsKey ("Sensitivity")) {
				// Only PUBLIC, PRIVATE and CONFIDENTIAL are mapped; any other value leaves
				// Sensitivity as it was.
				if (vcf.ContactItem ["Sensitivity"] == "PUBLIC") {
					Contact.Sensitivity = Microsoft.Office.Interop.Outlook.OlSensitivity.olNormal;
				} else if (vcf.ContactItem ["Sensitivity"] == "PRIVATE") {
					Contact.Sensitivity = Microsoft.Office.Interop.Outlook.OlSensitivity.olPrivate;
				} else if (vcf.ContactItem ["Sensitivity"] == "CONFIDENTIAL") {
					Contact.Sensitivity = Microsoft.Office.Interop.Outlook.OlSensitivity.olConfidential;
				}
			}

			if (vcf.ContactItem.ContainsKey ("AssistantName")) {
				Contact.AssistantName = vcf.ContactItem ["AssistantName"];
			}

			if (vcf.ContactItem.ContainsKey ("Gender")) {
				// Gender is compared without case against M, MALE, F and FEMALE; other values
				// leave the field unchanged.
				if (vcf.ContactItem ["Gender"].ToUpper () == "M" ||
					vcf.ContactItem ["Gender"].ToUpper () == "MALE") {
					Contact.Gender = Microsoft.Office.Interop.Outlook.OlGender.olMale;
				} else if (vcf.ContactItem ["Gender"].ToUpper () == "F" ||
					vcf.ContactItem ["Gender"].ToUpper () == "FEMALE") {
					Contact.Gender = Microsoft.Office.Interop.Outlook.OlGender.olFemale;
				}
			}
			if (vcf.ContactItem.ContainsKey ("Hobby")) {
				Contact.Hobby = this.SUPP_vcal_unescape (vcf.ContactItem ["Hobby"], workingWithGmailContact
				);
			}
			if (vcf.ContactItem.ContainsKey ("Language")) {
				Contact.Language = vcf.ContactItem ["Language"];
			}

			if (vcf.ContactItem.ContainsKey ("NickName")) {
				Contact.NickName = this.SUPP_vcal_unescape (vcf.ContactItem ["NickName"], workingWithGmailContact
				);
			} else {
				Contact.NickName = "";
			}


			if (vcf.ContactItem.ContainsKey ("Profession")) {
				Contact.Profession = this.SUPP_vcal_unescape (vcf.ContactItem ["Profession"], workingWithGmailContact
				);
			}

			if (vcf.ContactItem.ContainsKey ("ManagerName")) {
				Contact.ManagerName = this.SUPP_vcal_unescape (vcf.ContactItem ["ManagerName"], workingWithGmailContact
				);
			}

			if (vcf.ContactItem.ContainsKey ("OfficeLocation")) {
				Contact.OfficeLocation = this.SUPP_vcal_unescape (vcf.ContactItem ["OfficeLocation"], workingWithGmailContact
				);
			}
			if (vcf.ContactItem.ContainsKey ("Children")) {
				Contact.Children = this.SUPP_vcal_unescape (vcf.ContactItem ["Children"], workingWithGmailContact
				);
			}

			if (vcf.ContactItem.ContainsKey ("YomiFirstName")) {
				Contact.YomiFirstName = this.SUPP_vcal_unescape (vcf.ContactItem ["YomiFirstName"], workingWithGmailContact
				);
			}
			if (vcf.ContactItem.ContainsKey ("YomiLastName")) {
				Contact.YomiLastName = this.SUPP_vcal_unescape (vcf.ContactItem ["YomiLastName"], workingWithGmailContact
				);
			}

			if (vcf.ContactItem.ContainsKey ("YomiCompanyName")) {
				Contact.YomiCompanyName = this.SUPP_vcal_unescape (vcf.ContactItem ["YomiCompanyName"], workingWithGmailContact
				);
			}

			if (vcf.ContactItem.ContainsKey ("RadioTelephoneNumber")) {
				Contact.RadioTelephoneNumber = this.SUPP_vcal_unescape (vcf.ContactItem ["RadioTelephoneNumber"], workingWithGmailContact
				);
			}
			if (vcf.ContactItem.ContainsKey ("TelexNumber")) {
				Contact.TelexNumber = this.SUPP_vcal_unescape (vcf.ContactItem ["TelexNumber"], workingWithGmailContact
				);
			}
			if (vcf.ContactItem.ContainsKey ("TTYTDDTelephoneNumber")) {
				Contact.TTYTDDTelephoneNumber = this.SUPP_vcal_unescape (vcf.ContactItem ["TTYTDDTelephoneNumber"], workingWithGmailContact
				);
			}

			if (vcf.ContactItem.ContainsKey ("OtherTelephoneNumber")) {
				Contact.OtherTelephoneNumber = this.SUPP_vcal_unescape (vcf.ContactItem ["OtherTelephoneNumber"], workingWithGmailContact
				);
			} else {
				Contact.OtherTelephoneNumber = "";
			}
			if (vcf.ContactItem.ContainsKey ("OtherFaxNumber")) {
				Contact.OtherFaxNumber = this.SUPP_vcal_unescape (vcf.ContactItem ["OtherFaxNumber"], workingWithGmailContact
				);
			}

			// The picture is added only after all fields are set. The temporary file is deleted at
			// the very end.
			if (exportedPhotoFile.Length > 0) {
				Contact.AddPicture (exportedPhotoFile);
			}

			// attachment

			var vCardAttachmentNum = 0;

			// Attachments are numbered from zero as AttachmentPara0/AttachmentData0,
			// AttachmentPara1/AttachmentData1 and so on, and the loop stops at the first missing
			// index.
			while (true) {
				var Properties = new System.Collections.Generic.Dictionary<string, string>();
				var AttachmentPara = "AttachmentPara" + vCardAttachmentNum.ToString ();
				var AttachmentData = "AttachmentData" + vCardAttachmentNum.ToString ();

				if (!vcf.ContactItem.ContainsKey (AttachmentPara))
					break;

				// Parameter names are upper-cased but values are not, so the checks below need
				// ENCODING=BASE64 and VALUE=BINARY in upper case. Pieces without '=' are skipped.
				foreach (string pp in vcf.ContactItem [AttachmentPara].Split (';')) {
					string[] keyAndValue = pp.Split ('=');
					if (keyAndValue.Length >= 2)
						Properties.Add (keyAndValue [0].ToUpper (), keyAndValue [1]);
				}

				// The counter is raised before Attachments.Add uses it, so the position passed is
				// 1-based: AttachmentPara0 is added at position 1.
				vCardAttachmentNum++;

				if (Properties.ContainsKey ("ENCODING")) {
					if (Properties.ContainsKey ("VALUE")) {
						if (Properties.ContainsKey ("X-APPLE-FILENAME")) {
							if (Properties ["ENCODING"] == "BASE64") {
								if (Properties ["VALUE"] == "BINARY") {
									var wantedAttachment = "";
									Properties ["X-APPLE-FILENAME"] = Properties ["X-APPLE-FILENAME"].Replace ("\"", "").Trim ();
									// Quotes and surrounding blanks are removed from the file
									// name. It is used as the temporary file name only when it is
									// non-empty and contains no "..", "/" or "\"; otherwise a GUID
									// name is used. The display name passed to Outlook is the
									// cleaned file name either way.
									if (Properties ["X-APPLE-FILENAME"].Length > 0 && !Properties ["X-APPLE-FILENAME"].Contains ("..") && !Properties ["X-APPLE-FILENAME"].Contains ("/") && !Properties ["X-APPLE-FILENAME"].Contains ("\\")) {
                                                                        	wantedAttachment = Path.GetTempPath () + Properties ["X-APPLE-FILENAME"];
                                                                        } else {
										wantedAttachment = Path.Combine (Path.GetTempPath (), Guid.NewGuid ().ToString ());
									}
									byte[] imageBytes = Convert.FromBase64String (vcf.ContactItem [AttachmentData].ToString ());
									// An older file of the same name is replaced.
									var fs2 = new FileStream (wantedAttachment, FileMode.Create);
									fs2.Write (imageBytes, 0, imageBytes.Length);
									fs2.Close ();
									// With olByValue the file's content is copied into the item,
									// which is why the temporary file can be deleted right after.
									Contact.Attachments.Add (wantedAttachment, Microsoft.Office.Interop.Outlook.OlAttachmentType.olByValue, vCardAttachmentNum, Properties ["X-APPLE-FILENAME"]);
									var f = new FileInfo (wantedAttachment);
									if (f.Exists) {
										f.Delete ();
									}
								}
							}
						}
					}
				}




			}


			// Update path: the EntryID is recorded as changed by this code before Save, so the
			// change event that Save raises can be told apart from a user edit. The metadata is
			// stored, and the item is then turned back into a vCard with the sync.change tag.
			if (locate_contact_entryid != null && locate_contact_entryid != "") {
				if (!this.ItemEntryIdChangedByProgram.ContainsKey (Contact.EntryID)) {					
					this.ItemEntryIdChangedByProgram.Add (Contact.EntryID, "");				
				}
				this.SUPP_dump_vobjextension_to_localfile (id, 0, Contact.EntryID, ref addtionalProperties);
				Contact.Save ();
				Outlook._ContactItem xMyCI = Contact;
				this.UTL_make_vcard3_from_outlook_contact (id, ref xMyCI, false, true, "sync.change");
			} else {
				// Add path: the target is the profile's contact folder. If that folder cannot be
				// found, the new item is never saved.
				MAPIFolder destFolder = oApp.ActiveExplorer().Session.GetFolderFromID (this.contactFolderID [id], System.Reflection.Missing.Value);
				if (destFolder != null) {
					// bIgnoreEvent stays true while the item is saved or moved.
					this.bIgnoreEvent = true;
					Outlook.ContactItem newContact = null;
					var fullname = "";
					var ownmail = "";
					if (Contact.FullName != null) {
						fullname = Contact.FullName.ToString ();
					}
					if (Contact.Email1Address != null) {
						ownmail = Contact.Email1Address.ToString ();
					}
					if (this.contactDupePrevention [id].ContainsKey (fullname + ownmail)) {
						this.contactDupePrevention [id].Remove (fullname + ownmail);
					}
					this.contactDupePrevention [id].Add (fullname + ownmail, DateTime.Now.Ticks.ToString ());
					// When the target is the folder Outlook already shows as the contact folder,
					// the item is saved in place. The profile's item-event listener is detached
					// for the save and reattached afterwards to a freshly fetched folder.
					if ((OutlookContactFolder != null) && (OutlookContactFolder.FolderPath == destFolder.FolderPath)) {
						var previousEvents = false;
						if (this.itemsEvents[id] != null)  {
							previousEvents = true;
							this.itemsEvents[id].RemoveConnection();
							this.itemsEvents[id].Dispose();
							this.itemsEvents[id] = null;
						}
						Contact.Save ();
						if (previousEvents) {
							var Items = oApp.ActiveExplorer().Session.GetFolderFromID (this.contactFolderID[id], System.Reflection.Missing.Value);
							if ((Items != null)) {
								this.itemsEvents[id] = new OutlookItemsEventsClass1 (this, id);
								this.itemsEvents[id].ConnectTo (Items, true);
							}

						}

						// A new item's EntryID is only known after the save, so it is recorded
						// here, before the metadata is stored under it.
						if (!this.ItemEntryIdAddedByProgram.ContainsKey (Contact.EntryID)) {
							this.ItemEntryIdAddedByProgram.Add (Contact.EntryID, "");
						}
						this.bIgnoreEvent = false;
						this.SUPP_dump_vobjextension_to_localfile (id, 0, Contact.EntryID, ref addtionalProperties);
						Outlook._ContactItem xMyCI = Contact;
						this.UTL_make_vcard3_from_outlook_contact (id, ref xMyCI, false, true, "sync.add");					
					} else {
						try {
							// Otherwise the item is moved into the target folder, and the moved
							// copy supplies the EntryID used for the added-by-program set, the
							// metadata and the sync.add vCard.
							newContact = (Outlook.ContactItem)Contact.Move (destFolder);
							this.bIgnoreEvent = false;
							if (!this.ItemEntryIdAddedByProgram.ContainsKey (newContact.EntryID)) {
								this.ItemEntryIdAddedByProgram.Add (newContact.EntryID, "");
							}
							this.SUPP_dump_vobjextension_to_localfile (id, 0, newContact.EntryID, ref addtionalProperties);
							newContact.Save ();
							Outlook._ContactItem xMyCI = newContact;
							this.UTL_make_vcard3_from_outlook_contact (id, ref xMyCI, false, true, "sync.add");
							if (newContact != null) {
								Marshal.ReleaseComObject (newContact);
							}
						} catch (System.Exception err) {
							// On failure the event flag is reset and the error is shown together
							// with the folder paths involved; the method still returns true.
							this.bIgnoreEvent = false;
							if (OutlookContactFolder == null)
								System.Windows.Forms.MessageBox.Show (err.Message + "\n" + destFolder.FolderPath);
							else {
								System.Windows.Forms.MessageBox.Show (err.Message + "\n" + destFolder.FolderPath + "\n" + OutlookContactFolder.FolderPath);
							}
						}

					}               
					Marshal.ReleaseComObject (destFolder);
				}

			}
				

			// The COM references are released once the item has been saved or moved.
			if (Contact != null) {
				Marshal.ReleaseComObject (Contact);
			}

			// The temporary photo file, whether downloaded, decoded or cropped, is removed here.
			if (exportedPhotoFile.Length > 0) {
				var f = new FileInfo (exportedPhotoFile);
				if (f.Exists)
					f.Delete ();
			}

			return true;
		}
	}
}
