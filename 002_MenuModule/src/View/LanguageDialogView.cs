/*
 * Lets the user pick a working (interface) language and a printout language, with a
 * LanguageDialogViewModel as the data context. The constructor preselects each combo box from the
 * values stored in ProjectProperties. It then subscribes to the view model's RequestClose event so
 * the view model can close the window. Selection changes write the chosen item's Tag back to
 * ProjectProperties, and a working-language change also switches culture settings.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using MenuModule.ViewModel;
using GeoCommonUtils;
using System.Threading;
using System.Globalization;
using BIMCommonUtils.Resources;

namespace MenuModule.View
{
	public partial class LanguageDialogView : Window
	{
		//Constructors

		public LanguageDialogView()
		{
			this.InitializeComponent();

			this.DataContext = new LanguageDialogViewModel();

			// Two stored strings map to indexes 0 and 1, and any other value falls to index 2, so
			// the combo's item order must match these comparisons.
			if (ProjectProperties.GetThis.WorkingLanguage.Equals(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(4018)))
			{
				this.UICultureCombo.SelectedIndex = 0;
			}
			else if (ProjectProperties.GetThis.WorkingLanguage.Equals(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(4032)))
			{
				this.UICultureCombo.SelectedIndex = 1;
			}
			else
			{
				this.UICultureCombo.SelectedIndex = 2;
			}

			if (ProjectProperties.GetThis.PrintoutLanguage.Equals(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(4046)))
			{
				this.ReportCultureCombo.SelectedIndex = 0;
			}
			else if (ProjectProperties.GetThis.PrintoutLanguage.Equals(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(4060)))
			{
				this.ReportCultureCombo.SelectedIndex = 1;
			}
			else
			{
				this.ReportCultureCombo.SelectedIndex = 2;
			}

			// The cast relies on the DataContext assigned above, and the handler lets the view
			// model end the dialog without holding the window.
			LanguageDialogViewModel viewModel = (LanguageDialogViewModel)this.DataContext;
		    viewModel.RequestClose += this.OnRequestClose;
		}

		//Private methods

		private void OnRequestClose(object sender, EventArgs e)
		{
			this.Close();
		}

		//Event handler

		public void UICultureCombo_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			string languageShortCode;
			ComboBox senderComboBox=sender as ComboBox;
			if(senderComboBox==null || senderComboBox.SelectedItem==null)
				return;
			// The language code travels in the selected ComboBoxItem's Tag, so each item needs a
			// culture name as its Tag.
			languageShortCode=(string)(senderComboBox.SelectedItem as ComboBoxItem).Tag;
				
			if(languageShortCode!=null)
			{
				// Empty tags and the language already stored are ignored, so selecting the current
				// language changes nothing.
				if (languageShortCode != string.Empty && ProjectProperties.GetThis.WorkingLanguage != languageShortCode)
				{
					ProjectProperties.GetThis.WorkingLanguage=languageShortCode;

					CultureInfo newCultureInfo = new CultureInfo(languageShortCode);
					// Both culture and UI culture of the calling thread change, affecting number
					// and date formatting as well as resource lookup on that thread.
					Thread.CurrentThread.CurrentCulture = newCultureInfo;
					Thread.CurrentThread.CurrentUICulture = newCultureInfo;

					CultureInfoResourceManager.CultureInfo = newCultureInfo;
				}
			}
		}

		public void ReportCultureCombo_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			string languageShortCode;
			ComboBox senderComboBox=sender as ComboBox;
			if(senderComboBox==null || senderComboBox.SelectedItem==null)
				return;
			languageShortCode=(string)(senderComboBox.SelectedItem as ComboBoxItem).Tag;
				
			if(languageShortCode!=null)
			{
				// Only the stored value changes here and no thread culture is touched, so the
				// printout language stays independent of the interface language.
				if (languageShortCode != string.Empty && ProjectProperties.GetThis.PrintoutLanguage != languageShortCode)
				{
					ProjectProperties.GetThis.PrintoutLanguage=languageShortCode;
				}
			}
		}
	}
}
