/*
 * Records which of the project's two drawings, the network or the longitudinal section, was active
 * at construction, so it can be restored after a command. SetBack queues the LISP call
 * "(gips_setdocument \"<name>\")" with that recorded name. SetDocument reads such a call's
 * arguments and makes the named drawing active. It also clears the flag that SetBack checks, so
 * any later SetBack sends nothing.
 */
using System;
using Autodesk.AutoCAD.ApplicationServices;

namespace Evdania.Gips {

	public class DrawingSetterAfterCommand {
		private GipsProject _projekt;
		private Autodesk.AutoCAD.ApplicationServices.Document _document;
		/// <summary>
		/// Stays null when the active document is neither drawing; string concatenation then sends
		/// an empty name.
		/// </summary>
		private string _was;
		public bool IsLaengsschnitt {
			get {
#pragma warning disable CS8604 // Mögliches Nullverweisargument.
				return Drawing.MdiActiveDocument == _projekt.LaengsSchnitt?.GetDocument();
#pragma warning restore CS8604 // Mögliches Nullverweisargument.
			}
		}
		private bool sendStringToExecute = true;
		internal DrawingSetterAfterCommand( GipsProject projekt ) {
			_projekt = projekt;
			_document = Drawing.MdiActiveDocument;
			if( _document == _projekt.Netz.GetDocument() )
				_was = "netz";
			else
			if( _document == projekt.LaengsSchnitt?.GetDocument() )
				_was = "laengsschnitt";
		}
		public void SetBack() {
			if( sendStringToExecute ) {
				var msg = "(gips_setdocument \"" + _was + "\")\n";
				if( _was == "laengsschnitt" ) {
					// When the longitudinal section was active, the call is queued on the network
					// document rather than the current one.
					_projekt.Netz.GetDocument().SendStringToExecute( msg, false, true, true );
				}
				else {
					Drawing.MdiActiveDocument.SendStringToExecute( msg, false, true, true );
				}
			}
		}
		public void SetDocument( Autodesk.AutoCAD.DatabaseServices.ResultBuffer args ) {
			// Cleared before any early return, so even a rejected argument stops a later SetBack.
			sendStringToExecute = false;
			if( args == null )
				return;
			//( gips_setdocument "document" )
			var t = args.AsArray();
			if( t == null )
				return;
			string? argument;
			if( t[ 0 ].TypeCode == (int)Autodesk.AutoCAD.Runtime.LispDataType.Text ) {
				argument = (string)t[ 0 ].Value;
			}
			else
				return;

			// A name equal to the recorded one causes no switch.
			if( argument == _was )
				return;

			switch( argument ) {
				case "laengsschnitt":
					var ls = _projekt.LaengsSchnitt?.GetDocument();
					if( ls != null ) {
						Drawing.MdiActiveDocument = ls;
					}
					return;
				case "netz":
					var network = _projekt.Netz.GetDocument();
					if( network != null ) {
						Drawing.MdiActiveDocument = network;
					}
					return;
				default:
					return;
			}
		}
	}


}
