/*
 * Declares a parameterless delegate returning bool; it has no type parameter, so its name does not
 * clash with System.Predicate<T>.
 */
#region Using Directives

using System;

#endregion

namespace DevExpress.XtraRichEdit.Layout.Engine {
	public delegate bool Predicate();
}
