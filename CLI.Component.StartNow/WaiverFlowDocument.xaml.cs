/*
 * Fills a WPF FlowDocument with RTF waiver text from embedded application resources when it is
 * constructed. A resource named for the current UI culture is tried first, then a culture-neutral
 * one. If the fallback lookup returns null, an error is logged and the document stays empty.
 */
using System;
using System.Globalization;
using System.IO;
using System.Resources;
using System.Threading;
using System.Windows;
using System.Windows.Documents;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Component.StartNow
{
	public class WaiverFlowDocument : FlowDocument
	{
		public WaiverFlowDocument()
		{
			LoadWaiver();
		}

		private void LoadWaiver()
		{
			System.Windows.Resources.StreamResourceInfo resStream = null;

			CultureInfo culture = Thread.CurrentThread.CurrentUICulture;
			string waiverPath = "pack://application:,,,/CLI.Component.StartNow;component/Waivers/waiver_{0}.rtf";
			// For a UI culture named de-DE this yields .../Waivers/waiver_de-DE.rtf.
			var path = string.Format(waiverPath, culture.Name);

			var uri = new Uri(path, UriKind.RelativeOrAbsolute);

			try
			{
				resStream = Application.GetResourceStream(uri);
			}
			catch (Exception)
			{
				//fail quietly as we will try to pull the "invariant" waiver instead
			}

			if (resStream == null)
			{
				waiverPath = "pack://application:,,,/CLI.Component.StartNow;component/Waivers/waiver.rtf";
				uri = new Uri(waiverPath, UriKind.RelativeOrAbsolute);
				// This second lookup has no try block, so an exception here leaves the
				// constructor.
				resStream = Application.GetResourceStream(uri);
			}

			if (resStream != null)
			{
				TextRange range = new TextRange(ContentStart, ContentEnd);
				range.Load(resStream.Stream, DataFormats.Rtf);
			}
			else
			{
				LogMessages.LogError("Can't find default waiver");
			}
		}
	}
}
