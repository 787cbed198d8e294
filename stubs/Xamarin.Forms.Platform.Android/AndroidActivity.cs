// Stand-in for Xamarin.Forms.Platform.Android's AndroidActivity, whose page is the activity's screen, and for the
// renderers, here one that draws the screen as text, numbering the rows and labels that can be tapped.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Xamarin.Forms.Platform.Android
{
	public class AndroidActivity : global::Android.App.Activity
	{
		Page page;
		readonly List<Action> taps = new List<Action> ();

		public void SetPage (Page page)
		{
			this.page = page;
		}

		public override void OnBackPressed ()
		{
			if (page == null || !page.SendBackButtonPressed ())
				base.OnBackPressed ();
		}

		Page Shown {
			get {
				var shown = page;
				while (shown is NavigationPage navigation)
					shown = navigation.CurrentPage;
				return shown;
			}
		}

		/// <summary>
		/// Shows tab N of the page on screen; there is nothing to show for a number it has no tab for.
		/// </summary>
		public void Tab (int number)
		{
			if (Shown is TabbedPage tabs && number >= 1 && number <= tabs.Children.Count)
				tabs.CurrentPage = tabs.Children [number - 1];
		}

		/// <summary>
		/// Taps row or label N of the screen last drawn; a number it does not show taps nothing.
		/// </summary>
		public void Tap (int number)
		{
			if (number >= 1 && number <= taps.Count)
				taps [number - 1] ();
		}

		public string Draw ()
		{
			taps.Clear ();
			var lines = new List<string> ();
			var shown = Shown;
			if (shown == null)
				return "(blank)";
			lines.Add ("== " + shown.Title + " ==");
			if (shown is TabbedPage tabs) {
				lines.Add ("Tabs: " + string.Join ("  ", tabs.Children.Select ((tab, i) => (i + 1) + ":" + tab.Title + (tab == tabs.CurrentPage ? "*" : ""))));
				shown = tabs.CurrentPage;
			}
			if (shown is ContentPage content)
				Draw (content.Content, lines);
			return string.Join (Environment.NewLine, lines);
		}

		void Draw (View view, List<string> parts)
		{
			switch (view) {
			case Label label when label.GestureRecognizers.OfType<TapGestureRecognizer> ().Any ():
				parts.Add (Tappable (() => label.GestureRecognizers.OfType<TapGestureRecognizer> ().First ().SendTapped (label)) + label.Text);
				break;
			case Label label:
				if (!string.IsNullOrEmpty (label.Text))
					parts.Add (label.Text);
				break;
			case Image image:
				if (image.Source is FileImageSource file && !string.IsNullOrEmpty (file.File))
					parts.Add ("[" + file.File + "]");
				break;
			case ProgressBar bar:
				parts.Add ("Progress: " + bar.Progress.ToString ("0.##"));
				break;
			case WebView web:
				parts.Add ("Web page: " + (web.Source as UrlWebViewSource)?.Url);
				break;
			case ListView list:
				foreach (var item in list.ItemsSource ?? new object [0]) {
					var cell = (ViewCell) list.ItemTemplate.CreateContent ();
					cell.BindingContext = item;
					var cellParts = new List<string> ();
					Draw (cell.View, cellParts);
					parts.Add (Tappable (() => list.SelectedItem = item) + string.Join (" | ", cellParts));
				}
				break;
			case ScrollView scroll:
				Draw (scroll.Content, parts);
				break;
			case Layout<View> layout:
				foreach (var child in layout.Children)
					Draw (child, parts);
				break;
			}
		}

		string Tappable (Action tap)
		{
			taps.Add (tap);
			return taps.Count + ") ";
		}
	}
}
