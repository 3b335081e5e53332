/*
 * Interprets records from a metafile being written to PDF, turning marker GDI comments into PDF
 * links and form fields. A begin-link comment pushes a frame holding a hyperlink onto a stack that
 * the caller keeps across records. While any frame is open, bitmap, shape and text records add
 * their transformed bounds to the innermost frame. An end-link comment pops the frame and emits
 * one PDF link for each collected region. Object comments become push buttons, check boxes, radio
 * buttons, text boxes or combo boxes when generateFields is set, and the field's device rectangle
 * is then handed to the converter as SkipImageRect. Font records map logical fonts through the
 * document's font cache and pass them to the converter.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

using C1.Pdf;
using C1.Win.Pdf;
using C1.Util.Win;

using C1PdfDocument = C1.Win.Pdf.C1PdfDocument;

namespace C1.FenleVel
{
	internal static class PdfMetafileLinks
	{
		/// <summary>
		/// These values are compared with the second int of a GDI comment record. Any other value
		/// leaves the record ignored.
		/// </summary>
		private const uint CommentBeginLink = 0x88880002;
		private const uint CommentEndLink = 0x88880003;
		private const uint CommentTextMarker = 0x88880004;
		private const uint CommentObject = 0x88880005;

		/// <summary>
		/// Nothing is added when rect lies inside a region the innermost frame already has.
		/// Otherwise, in each outer frame, the first region that overlaps rect is replaced by up to
		/// four non-empty strips: the parts left of, above, right of and below the overlap. For
		/// example, region (0,0,100,100) with rect (40,40,20,20) leaves (0,0,40,100), (0,0,100,40),
		/// (60,0,40,100) and (0,60,100,40). An outer link therefore no longer covers the inner one.
		/// </summary>
		static void AddLinkRegion(RectangleF rect, Stack<LinkRegionFrame> frames)
		{
			if ((frames != null) && (frames.Count > 0))
			{				
				LinkRegionFrame top = frames.Peek();
				bool contained = false;
				foreach (RectangleF existing in top.Regions)
				{
					if (existing.Contains(rect))
					{
						contained = true;
						break;
					}
				}
				// if new region not included to old all region, then add rectangle region. 
				if (!contained)
				{
					foreach (LinkRegionFrame frame in frames.ToArray())
					{
						if (frame != top)
						{
							foreach (RectangleF region in frame.Regions)
							{
								RectangleF overlap = RectangleF.Intersect(region, rect);
								if (!overlap.IsEmpty)
								{
									frame.Regions.Remove(region);

									RectangleF part = new RectangleF(region.Left, region.Top, overlap.Left - region.Left, region.Height);
									if (!part.IsEmpty)
										frame.Regions.Add(part);

									part = new RectangleF(region.Left, region.Top, region.Width, overlap.Top - region.Top);
									if (!part.IsEmpty)
										frame.Regions.Add(part);

									part = new RectangleF(overlap.Right, region.Top, region.Right - overlap.Right, region.Height);
									if (!part.IsEmpty)
										frame.Regions.Add(part);

									part = new RectangleF(region.Left, overlap.Bottom, region.Width, region.Bottom - overlap.Bottom);
									if (!part.IsEmpty)
										frame.Regions.Add(part);

									// Leaving the loop right after the list is changed is
									// required, because a List enumerator throws once its list is
									// modified.
									break;
								}
							}
						}
					}
					top.Regions.Add(rect);
				}
			}
		}

		/// <summary>
		/// Empty or unparsable action text adds nothing. Each handled action with a mapped user
		/// action is added both to the button's list for that state and to the shared list, which
		/// is created on first use. Click and MouseUp both map to Released, and unmapped user
		/// actions are skipped.
		/// </summary>
		static void AddButtonActions(PdfPushButton button, string actionsText, C1PdfDocument pdf, ref List<PdfPushButton.Action> actions)
		{
			if (string.IsNullOrEmpty(actionsText))
				return;

			InputActionCollection inputActions;
			try
			{
				inputActions = InputActionCollection.Parse(actionsText);
			}
			catch
			{
				return;
			}

			if ((inputActions == null) || (inputActions.Count <= 0))
				return;

			foreach (InputAction inputAction in inputActions)
			{
				if (inputAction.ActionHandler == null)
					continue;

				ButtonStateChange state;
				switch (inputAction.UserAction)
				{
					case UserActionEnum.Click:
						state = ButtonStateChange.Released;
						break;
					case UserActionEnum.Enter:
						state = ButtonStateChange.GotFocus;
						break;
					case UserActionEnum.Leave:
						state = ButtonStateChange.LostFocus;
						break;
					case UserActionEnum.MouseDown:
						state = ButtonStateChange.Pressed;
						break;
					case UserActionEnum.MouseUp:
						state = ButtonStateChange.Released;
						break;
					case UserActionEnum.MouseEnter:
						state = ButtonStateChange.Enter;
						break;
					case UserActionEnum.MouseLeave:
						state = ButtonStateChange.Exit;
						break;
					default:
						continue;
				}

				// The current page is passed as a 1-based number.
				PdfPushButton.Action action = inputAction.ActionHandler.CreatePdfAction(pdf.CurrentPage + 1, int.MaxValue);
				if (action != null)
				{
					if (actions == null)
						actions = new List<PdfPushButton.Action>();
					actions.Add(action);

					button.Actions[state].Add(action);
				}
			}
		}

		/// <summary>
		/// Page numbers are 1-based. A pageNo outside 1..pageCount is replaced by the PDF's current
		/// page. Next and Previous are clamped to the document: from page 3 of 6, Next by 5 gives
		/// #page6 and Previous by 5 gives #page1. Absolute is not clamped. A jump type not listed
		/// here falls through to the checks below.
		/// </summary>
		static string GetLinkUrl(C1Hyperlink link, int pageNo, int pageCount, C1PdfDocument pdf, C1PrintDocument document)
		{			
			const int firstPage = 1;			
			int lastPage = pageCount;

			if ((pageNo < firstPage) || (pageNo > lastPage))
				pageNo = pdf.CurrentPage + 1;

			if (link.LinkTarget is C1LinkTargetPage)
			{
				C1LinkTargetPage pageTarget = (C1LinkTargetPage)link.LinkTarget;
				switch (pageTarget.PageJumpType)
				{
					case PageJumpTypeEnum.First:
						return "#page" + firstPage.ToString();

					case PageJumpTypeEnum.Last:
						return "#page" + lastPage.ToString();

					case PageJumpTypeEnum.Next:
						return "#page" + Math.Min(pageNo + pageTarget.PageNo, lastPage).ToString();

					case PageJumpTypeEnum.Previous:
						return "#page" + Math.Max(pageNo - pageTarget.PageNo, firstPage).ToString();

					case PageJumpTypeEnum.Absolute:
						return "#page" + pageTarget.PageNo.ToString();
				}
			}

			if (link.LinkTarget is C1LinkTargetDocumentLocation)
			{
				C1LinkTargetDocumentLocation location = (C1LinkTargetDocumentLocation)link.LinkTarget;
				if (location != null)
				{
					int pageIndex = location.Target.PageIndex;
					// Without a document, the page number is just the page index plus one.
					pageNo = (document != null) ? document.Pages[pageIndex].PageNo : pageIndex + 1;
					return "#page" + pageNo.ToString();
				}
			}

			// Any other target uses the trimmed PDF URL.
			return link.PdfURL.Trim();			
		}

		static void TrackRegion(RectangleF rect, Stack<LinkRegionFrame> frames)
		{
			if ((frames != null) && (frames.Count > 0))
				AddLinkRegion(rect, frames);
		}

		/// <summary>
		/// Reads the record body from reader, and record types not handled below are ignored.
		/// linkFrames, buttonActions and fontCache are created on demand and kept by the caller for
		/// later records.
		/// </summary>
		internal static void ProcessEmfPlusRecord(C1PdfDocument pdf, 
			PdfMetafileConverter converter, 
			EmfPlusRecordType recordType, int recordSize, BinaryReader reader, bool generateFields, float scaleX, float scaleY, C1MetafileInfo pr, C1PrintDocument document, bool includeFieldValues, int pageCount, int pageNo, ref Stack<LinkRegionFrame> linkFrames, ref List<PdfPushButton.Action> buttonActions, ref C1PrintDocument.FontCache fontCache)				
		{
			switch (recordType)
			{
				case EmfPlusRecordType.EmfGdiComment:
					{
						// The first int of the comment data is skipped, and the next one selects
						// the comment kind.
						reader.ReadInt32();

						uint commentId = reader.ReadUInt32();
						switch (commentId)
						{
							case CommentBeginLink:
								{
									// The four raw coordinates are peeked and then the stream is
									// rewound, so ReadDeviceRect reads the same bytes. When all
									// four are zero, the frame gets no rectangle of its own and
									// only collects regions from later drawing records.
									long position = reader.BaseStream.Position;
									float x1 = reader.ReadInt32(), y1 = reader.ReadInt32(), x2 = reader.ReadInt32(), y2 = reader.ReadInt32();

									reader.BaseStream.Position = position;

									RectangleF linkRect = converter.ReadDeviceRect(reader);
									int length = reader.ReadInt32();
									// The length is counted in UTF-16 characters, so twice as many
									// bytes are read.
									byte[] linkBytes = reader.ReadBytes(2 * length);
									string linkText = System.Text.Encoding.Unicode.GetString(linkBytes);

									C1Hyperlink hyperlink = null;
									try
									{
										hyperlink = C1Hyperlink.FromString(linkText);
									}
									catch
									{
										hyperlink = null;
									}

									if (hyperlink == null)
										break;

									if (linkFrames == null)
										linkFrames = new Stack<LinkRegionFrame>();
									var frame = new LinkRegionFrame();
									frame.HasRegion = ((x1 == 0) && (y1 == 0) && (x2 == 0) && (y2 == 0)) ? false : true;
									frame.Hyperlink = hyperlink;
									linkFrames.Push(frame);

									if (!frame.HasRegion)
										break;

									// Converts device units to PDF units. Example: X = 192 with
									// scaleX 72 and DpiX 96 gives 144.
									linkRect.X = linkRect.X * scaleX / pr.DpiX;
									linkRect.Y = linkRect.Y * scaleY / pr.DpiY;
									linkRect.Width = linkRect.Width * scaleX / pr.DpiX;
									linkRect.Height = linkRect.Height * scaleY / pr.DpiY;
									AddLinkRegion(linkRect, linkFrames);
									break;
								}
							case CommentEndLink:
								{
									if ((linkFrames != null) && (linkFrames.Count > 0))
									{
										// The innermost frame is closed. An empty URL produces no
										// links, and otherwise each region becomes a separate
										// link.
										LinkRegionFrame frame = linkFrames.Pop();
										string url = GetLinkUrl(frame.Hyperlink, pageNo, pageCount, pdf, document);
										if ((url != null) && (url.Length > 0))
										{
											foreach (RectangleF region in frame.Regions)
												pdf.AddLink(url, region);
										}
									}
									break;
								}

							case CommentTextMarker:
								break;
							case CommentObject:
								{
									if (!generateFields)
										break;

									// A single factor from the horizontal scale is applied to all
									// four values. deviceRect keeps the unscaled rectangle for the
									// labels and SkipImageRect.
									var fieldRect = converter.ReadDeviceRect(reader);
									var deviceRect = fieldRect;
									float scale = scaleX / pr.DpiX;
									fieldRect.X *= scale;
									fieldRect.Y *= scale;
									fieldRect.Width *= scale;
									fieldRect.Height *= scale;

									// The fields follow one another in the stream, so they must be
									// read in this exact order. Each string is prefixed by its
									// length in UTF-16 characters.
									PdfFieldType fieldType = (PdfFieldType)reader.ReadInt32();
									var horizontalAlignment = reader.ReadInt32();
									var verticalAlignment = reader.ReadInt32();
									var backColor = Color.FromArgb(reader.ReadInt32());
									var foreColor = Color.FromArgb(reader.ReadInt32());
									var fontName = System.Text.Encoding.Unicode.GetString(reader.ReadBytes(2 * reader.ReadInt32()));
									var fontSize = reader.ReadSingle();
									var fontStyle = (FontStyle)reader.ReadInt32();
									var fontUnit = reader.ReadInt32();
									var border = reader.ReadInt32();
									var groupIndex = reader.ReadInt32();
									string value = System.Text.Encoding.Unicode.GetString(reader.ReadBytes(2 * reader.ReadInt32()));
									// Without field values, every field is created blank or
									// unchecked.
									if (!includeFieldValues)
										value = string.Empty;
									string toolTip = System.Text.Encoding.Unicode.GetString(reader.ReadBytes(2 * reader.ReadInt32()));
									string text = System.Text.Encoding.Unicode.GetString(reader.ReadBytes(2 * reader.ReadInt32()));
									string name = System.Text.Encoding.Unicode.GetString(reader.ReadBytes(2 * reader.ReadInt32()));
									string actionText = System.Text.Encoding.Unicode.GetString(reader.ReadBytes(2 * reader.ReadInt32()));

									switch (fieldType)
									{
										case PdfFieldType.PushButton:
											PdfPushButton button = new PdfPushButton();
											AddButtonActions(button, actionText, pdf, ref buttonActions);

											if (border != 0)
											{
												button.BorderWidth = FieldBorderWidth.Thin;
												button.BorderStyle = FieldBorderStyle.Solid;
												button.BorderColor = SystemColors.ControlDarkDark;
											}
											button.Font = C1PdfDocument.ToFont(new Font(fontName, fontSize, fontStyle), 1);
											button.ToolTip = toolTip;

											// A name is assigned only when a non-empty one was
											// recorded.
											if (name != string.Empty)
												button.Name = name;

											button.Value = value;
											pdf.AddField(button, fieldRect);
											converter.SkipImageRect = deviceRect;
											break;
										case PdfFieldType.CheckBox:
											PdfCheckBox checkBox = new PdfCheckBox();
											if (border != 0)
											{
												checkBox.BorderWidth = FieldBorderWidth.Thin;
												checkBox.BorderStyle = FieldBorderStyle.Solid;
												checkBox.BorderColor = SystemColors.ControlDarkDark;
											}
											checkBox.ToolTip = toolTip;
											if (name != string.Empty)
												checkBox.Name = name;

											// Only the text "true", in any letter case, checks the
											// box.
											if (value.ToLower().Equals("true"))
											{
												checkBox.DefaultValue = true;
												checkBox.Value = true;
											}
											else
											{
												checkBox.DefaultValue = false;
												checkBox.Value = false;
											}
											// The box is a square with sides equal to the font
											// size, centred vertically in the field. Example: a
											// field top of 100, height 20 and font size 10 give a
											// box top of 105.
											float boxSize = fontSize;
											float boxTop = fieldRect.Top + (fieldRect.Height - boxSize) / 2;
											pdf.AddField(checkBox, new RectangleF(fieldRect.Left, boxTop, boxSize, boxSize));

											SolidBrush checkBrush = new SolidBrush(foreColor);
											try
											{
												// The label is placed in unscaled device units. The
												// box size is converted back by dividing by scale,
												// and the label starts one unit to the right of the
												// box, centred vertically.
												float labelSize = boxSize / scale;
												float labelX = deviceRect.Left + labelSize + 1;
												float labelY = deviceRect.Top + (deviceRect.Height - labelSize) / 2;
												pdf.DrawString(text, new Font(fontName, fontSize / scale, fontStyle), checkBrush, new PointF(labelX, labelY));
											}
											finally
											{
												if (checkBrush != null)
													checkBrush.Dispose();
											}
											converter.SkipImageRect = deviceRect;
											break;
										case PdfFieldType.RadioButton:
											PdfRadioButton radioButton = new PdfRadioButton();
											radioButton.ToolTip = toolTip;

											// Radio buttons are grouped by a name built from the
											// group index. A negative index leaves the name unset,
											// and the recorded name is not used here.
											if (groupIndex >= 0)
												radioButton.Name = string.Format("RadioGroup{0}", groupIndex.ToString());

											if (value.ToLower().Equals("true"))
											{
												radioButton.DefaultValue = true;
												radioButton.Value = true;
											}
											else
											{
												radioButton.DefaultValue = false;
												radioButton.Value = false;
											}
											float radioSize = fontSize;
											float radioTop = fieldRect.Top + (fieldRect.Height - radioSize) / 2;
											pdf.AddField(radioButton, new RectangleF(fieldRect.Left, radioTop, radioSize, radioSize));

											SolidBrush radioBrush = new SolidBrush(foreColor);
											try
											{
												float radioLabelSize = radioSize / scale;
												float radioLabelX = deviceRect.Left + radioLabelSize + 1;
												float radioLabelY = deviceRect.Top + (deviceRect.Height - radioLabelSize) / 2;
												pdf.DrawString(text, new Font(fontName, fontSize / scale, fontStyle), radioBrush, new PointF(radioLabelX, radioLabelY));
											}
											finally
											{
												if (radioBrush != null)
													radioBrush.Dispose();
											}
											converter.SkipImageRect = deviceRect;
											break;
										case PdfFieldType.TextField:
											PdfTextBox textBox = new PdfTextBox();
											if (border != 0)
											{
												textBox.BorderWidth = FieldBorderWidth.Thick;
												textBox.BorderStyle = FieldBorderStyle.Solid;
												textBox.BorderColor = SystemColors.ControlDarkDark;
											}
											textBox.Font = C1PdfDocument.ToFont(new Font(fontName, fontSize, fontStyle), 1);
											textBox.ToolTip = toolTip;
											if (name != string.Empty)
												textBox.Name = name;

											textBox.DefaultText = value;
											textBox.Text = value;

											pdf.AddField(textBox, fieldRect);
											converter.SkipImageRect = deviceRect;
											break;
										// A list box produces no field and does not set
										// SkipImageRect.
										case PdfFieldType.ListBox:
											break;
										case PdfFieldType.ComboBox:
											PdfComboBox comboBox = new PdfComboBox();
											if (border != 0)
											{
												comboBox.BorderWidth = FieldBorderWidth.Thick;
												comboBox.BorderStyle = FieldBorderStyle.Solid;
												comboBox.BorderColor = SystemColors.ControlDarkDark;
											}
											comboBox.Font = C1PdfDocument.ToFont(new Font(fontName, fontSize, fontStyle), 1);
											comboBox.DefaultValue = string.Empty;
											// Items are split on '\x01' and empty entries are
											// dropped. Selection indices are 1-based, and if
											// several items equal value, the last one is selected.
											// Example: text "A\x01\x01B" with value "B" gives
											// items A and B with selection 2. With no items and a
											// non-empty value, the value becomes the only item and
											// is selected.
											var data = new System.Collections.Generic.List<string>();
											{
												string[] items = text.Split('\x01');
												foreach (string item in items)
													if (item != string.Empty)
													{
														int newItemIndex = 1 + data.Count;
														if (item.Equals(value))
														{
															comboBox.DefaultValue = newItemIndex;
															comboBox.Value = newItemIndex;
														}
														data.Add(item);
													}
												if (value != string.Empty && data.Count == 0)
												{
													data.Add(value);
													comboBox.DefaultValue = 1;
													comboBox.Value = 1;
												}
											}

											comboBox.Items.AddRange(data);
											comboBox.ToolTip = toolTip;
											if (name != string.Empty)
												comboBox.Name = name;
											comboBox.Text = value;

											pdf.AddField(comboBox, fieldRect);
											converter.SkipImageRect = deviceRect;
											break;
									}
								}
								break;

							default:
								break;
						}
						break;
					}
				case EmfPlusRecordType.EmfExtCreateFontIndirect:
					{
						// One int is skipped. The LOGFONT fields then follow in their Windows
						// order, with the face name stored as 32 UTF-16 characters (64 bytes).
						reader.ReadInt32();

						Win32.LOGFONT logFont = new Win32.LOGFONT();
						logFont.lfHeight = reader.ReadInt32();
						logFont.lfWidth = reader.ReadInt32();
						logFont.lfEscapement = reader.ReadInt32();
						logFont.lfOrientation = reader.ReadInt32();
						logFont.lfWeight = reader.ReadInt32();
						logFont.lfItalic = reader.ReadByte();
						logFont.lfUnderline = reader.ReadByte();
						logFont.lfStrikeOut = reader.ReadByte();
						logFont.lfCharSet = reader.ReadByte();
						logFont.lfOutPrecision = reader.ReadByte();
						logFont.lfClipPrecision = reader.ReadByte();
						logFont.lfQuality = reader.ReadByte();
						logFont.lfPitchAndFamily = reader.ReadByte();
						byte[] faceBytes = reader.ReadBytes(64);
						logFont.lfFaceName = System.Text.Encoding.Unicode.GetString(faceBytes, 0, faceBytes.Length);

						// The name is cut at the first NUL when that NUL comes after the start.
						// Otherwise trailing spaces and NULs are trimmed.
						string faceName = logFont.lfFaceName.TrimEnd(' ', '\x00');
						int nullIndex = logFont.lfFaceName.IndexOf('\x00');
						if (nullIndex > 0)
							faceName = logFont.lfFaceName.Substring(0, nullIndex);

						if (faceName != "System")
						{
							// The cache is fetched from the document only once, then kept through
							// the ref parameter for later records.
							if (fontCache == null && document != null)
								fontCache = document.GetFontCache();
							if (fontCache != null)
							{
								float fontSize;
								try
								{
									using (Font logicalFont = Font.FromLogFont(logFont, converter.HdcXform))
									{
										// If GDI+ resolves the logical font to the same face, the
										// method returns without calling SetKnownFont.
										if (logicalFont.Name == faceName)
											return;
										fontSize = converter.ConvertSize(logicalFont.Size);
									}
								}
								catch
								{
									// If FromLogFont throws, the size comes from the absolute
									// value of lfHeight instead.
									fontSize = converter.ConvertSize((float)Math.Abs(logFont.lfHeight));
								}

								// A weight of 500 or more is treated as bold.
								bool bold = logFont.lfWeight >= 500;
								bool italic = logFont.lfItalic != 0;
								bool underline = logFont.lfUnderline != 0;
								bool strikeout = logFont.lfStrikeOut != 0;

								Font font = fontCache.GetFont(faceName, fontSize, bold, italic, underline, strikeout);

								converter.SetKnownFont(font);
							}
						}

						break;
					}

				case EmfPlusRecordType.EmfBitBlt:
				case EmfPlusRecordType.EmfStretchBlt:
                    {
                        // The bounds are read only to advance the reader. The tracked rectangle is
                        // built from the destination point and size, then transformed.
                        var geom = converter.ReadDeviceRect(reader);
					    var corner = converter.ReadPoint(reader);
					    var size = converter.ReadSize(reader);

                        geom = new RectangleF(corner, size);
                        geom = converter.ApplyTransform(geom);
                        TrackRegion(geom, linkFrames);
					}
					break;
				case EmfPlusRecordType.EmfStretchDIBits:
					{
						// Only the bounds, the first point and the last size are used. The values
						// in between are read only to advance the reader.
						var bounds = converter.ReadDeviceRect(reader);
						var destCorner = converter.ReadPoint(reader);
						converter.ReadPoint(reader);
						converter.ReadSize(reader);
						reader.ReadInt32();
						reader.ReadInt32();
						reader.ReadInt32();
						reader.ReadInt32();
						reader.ReadInt32();
						reader.ReadInt32();
						var destSize = converter.ReadSize(reader);

						bounds = new RectangleF(destCorner, destSize);
						bounds = converter.ApplyTransform(bounds);
						TrackRegion(bounds, linkFrames);
					}
					break;
				case EmfPlusRecordType.EmfEllipse:
				case EmfPlusRecordType.EmfRectangle:
				case EmfPlusRecordType.EmfRoundRect:
				case EmfPlusRecordType.EmfExtTextOutA:
				case EmfPlusRecordType.EmfExtTextOutW:
					{
						// Shapes and text contribute their transformed bounds to any open link.
						RectangleF bounds = converter.ReadDeviceRect(reader);
						bounds = converter.ApplyTransform(bounds);
						TrackRegion(bounds, linkFrames);
					}
					break;

				default:
					break;
			}
		}


		/// <summary>
		/// One open link on the stack. Regions is filled by AddLinkRegion and turned into PDF links
		/// when the matching end-link comment is read.
		/// </summary>
		internal class LinkRegionFrame
		{
            internal bool HasRegion;
			internal C1Hyperlink Hyperlink;
			internal List<System.Drawing.RectangleF> Regions;
			internal LinkRegionFrame()
			{
				Regions = new List<RectangleF>();
			}
		}
	}
}
