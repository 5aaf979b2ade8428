/*
 * Pastes a string passed in by the caller as plain text through the base paste command, with RTF
 * pasting turned off.
 */
namespace DevExpress.XtraRichEdit.Commands {
	using System;
	public class PasteExternalMultilineTextCoreCommand : PasteSelectionCoreCommand {
		string text;
		#region Properties
		public string Text { get { return this.text; } set { this.text = value; } }
	#endregion
		public PasteExternalMultilineTextCoreCommand(RichEditControl control, string text)
			: base(control) {
			this.text = text;
		}
		protected internal override bool TryToPasteRtf() {
			return false;
		}
		protected internal override string GetTextData() {
			return Text;
		}
		public override void UpdateUIStateCore(DevExpress.Utils.Commands.ICommandUIState state) {
			// Enabled only when the control is editable and Text has at least one character, so
			// null or empty text disables the command.
			bool value = !Control.ReadOnly && !String.IsNullOrEmpty(GetTextData());
			state.Enabled = value;
			state.Visible = true;
			state.Checked = false;
		}
	}
}
