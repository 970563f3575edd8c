/*
 * Runs the application's main menu: each public ICommand is built on first access and bound to a
 * method that opens or saves the project, exchanges it with the calculation platform, or opens a
 * help, about, language, license, update or reset window. The project lives in the injected
 * results service. Opening copies a deserialized ResultsService into it, and saving serializes it
 * with BinaryFormatter. ProjectProperties.GetThis holds the file name and languages shared by
 * these methods. Every action that replaces the project first calls SaveChangesIfNeeded, which
 * uses the _SaveAs flag to report whether the action must stop.
 */
using System;
using System.Windows.Input;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using MenuModule.View;
using ResultsModule;
using ResultsModule.Resource;
using System.Reflection;
using System.Windows.Resources;
using BIMCommonUtils.About;
using CommunicationComponents;
using System.Windows;
using GeoCommonUtils;
using Microsoft.Win32;
using Platform;


namespace MenuModule.ViewModel
{
    /// <summary>
    /// Classe du ViewModel pour le Menu du module
    /// </summary>
    public class MenuViewModel : IMenuViewModel
    {
        /// <summary>
        /// Service des résultats
        /// </summary>
        private IResultsService _resultsService;
        /// <summary>
        /// Vrai tant qu'une sauvegarde sous un nouveau nom n'a pas abouti
        /// </summary>
        private bool _SaveAs = false;

        /// <summary>
        /// Commande pour créer un nouveau fichier memobat
        /// </summary>
        private GeoSoilDatabase.GetCommand<Object> _OpenNewFileCommand;

        /// <summary>
        /// Every command property follows the same pattern: the command object is created on the
        /// first read and kept in its field, so later reads and bindings get the same instance.
        /// This one wraps only the action, with no can-execute test.
        /// </summary>
        public ICommand OpenNewFileCommand
        {
            get
            {
                // The field is null only until the first read of the property, so the command is
                // built at most once.
                if (_OpenNewFileCommand == null)
                    _OpenNewFileCommand = new GeoSoilDatabase.GetCommand<Object>(OpenNewFile);

                return _OpenNewFileCommand;
            }
        }

        /// <summary>
        /// Commande pour ouvrir un fichier memobat
        /// </summary>
        private GeoSoilDatabase.GetCommand<Object> _OpenFileCommand;

        /// <summary>
        /// Wraps OpenFile, which asks to save the current project before the open dialog appears.
        /// </summary>
        public ICommand OpenFileCommand
        {
            get
            {
                if (_OpenFileCommand == null)
                    _OpenFileCommand = new GeoSoilDatabase.GetCommand<Object>(OpenFile);

                return _OpenFileCommand;
            }
        }

        /// <summary>
        /// Commande pour sauvegarder fichier memobat
        /// </summary>
        private GeoSoilDatabase.GetCommand<Object> _SaveFileCommand;

        /// <summary>
        /// Built from CanSaveFile and SaveFile, so saving in place is offered only when a soil
        /// exists and a file name is already known.
        /// </summary>
        public ICommand SaveFileCommand
        {
            get
            {
                if (_SaveFileCommand == null)
                    _SaveFileCommand = new GeoSoilDatabase.GetCommand<Object>(CanSaveFile, SaveFile);

                return _SaveFileCommand;
            }
        }

        /// <summary>
        /// Commande pour sauvegarder sous fichier memobat
        /// </summary>
        private GeoSoilDatabase.GetCommand<Object> _SaveAsFileCommand;

        /// <summary>
        /// Built from CanSaveAsFile, which always returns true, and SaveAsFile.
        /// </summary>
        public ICommand SaveAsFileCommand
        {
            get
            {
                if (_SaveAsFileCommand == null)
                    _SaveAsFileCommand = new GeoSoilDatabase.GetCommand<Object>(CanSaveAsFile, SaveAsFile);

                return _SaveAsFileCommand;
            }
        }

        /// <summary>
        /// Commande pour ouvrir un memobat depuis platform
        /// </summary>
        private GeoSoilDatabase.GetCommand<Object> _OpenFromPlatformCommand;

        /// <summary>
        /// Built from CanOpenFromPlatform, which always returns true, and OpenFromPlatform.
        /// </summary>
        public ICommand OpenFromPlatformCommand
        {
            get
            {
                if (_OpenFromPlatformCommand == null)
                    _OpenFromPlatformCommand = new GeoSoilDatabase.GetCommand<Object>(CanOpenFromPlatform, OpenFromPlatform);

                return _OpenFromPlatformCommand;
            }
        }

        /// <summary>
        /// Commande pour sauvegarder un memobat dans platform
        /// </summary>
        private GeoSoilDatabase.GetCommand<Object> _SaveToPlatformCommand;

        /// <summary>
        /// Built from CanSaveToPlatform, which always returns true, and SaveToPlatform.
        /// </summary>
        public ICommand SaveToPlatformCommand
        {
            get
            {
                if (_SaveToPlatformCommand == null)
                    _SaveToPlatformCommand = new GeoSoilDatabase.GetCommand<Object>(CanSaveToPlatform, SaveToPlatform);

                return _SaveToPlatformCommand;
            }

        }

        /// <summary>
        /// Commande pour ouvrir browser de platform
        /// </summary>
        private GeoSoilDatabase.GetCommand<Object> _BrowsePlatformCommand;

        /// <summary>
        /// Wraps BrowsePlatform with no can-execute test.
        /// </summary>
        public ICommand BrowsePlatformCommand
        {
            get
            {
                if (_BrowsePlatformCommand == null)
                    _BrowsePlatformCommand = new GeoSoilDatabase.GetCommand<Object>(BrowsePlatform);

                return _BrowsePlatformCommand;
            }
        }

        /// <summary>
        /// Commande pour ouvrir l'aide
        /// </summary>
        private GeoSoilDatabase.GetCommand<Object> _ShowHelpCommand;

        /// <summary>
        /// Wraps ShowHelp, which builds the help link from the current working language.
        /// </summary>
        public ICommand ShowHelpCommand
        {
            get
            {
                if (_ShowHelpCommand == null)
                    _ShowHelpCommand = new GeoSoilDatabase.GetCommand<Object>(ShowHelp);

                return _ShowHelpCommand;
            }

        }

        /// <summary>
        /// Commande pour fermer l'application
        /// </summary>
        private GeoSoilDatabase.GetCommand<Object> _ExitCommand;

        /// <summary>
        /// Wraps Exit; closing the main window raises the Closing handler, so the save prompt still
        /// appears.
        /// </summary>
        public ICommand ExitCommand
        {
            get
            {
                if (_ExitCommand == null)
                    _ExitCommand = new GeoSoilDatabase.GetCommand<Object>(Exit);

                return _ExitCommand;
            }
        }

        /// <summary>
        /// Commande pour afficher informations projets
        /// </summary>
        private GeoSoilDatabase.GetCommand<Object> _ProjectInformationCommand;

        /// <summary>
        /// Wraps ProjectInformation, which copies the edited name and description back only when
        /// that dialog is accepted.
        /// </summary>
        public ICommand ProjectInformationCommand
        {
            get
            {
                if (_ProjectInformationCommand == null)
                    _ProjectInformationCommand = new GeoSoilDatabase.GetCommand<Object>(ProjectInformation);

                return _ProjectInformationCommand;
            }
        }

        /// <summary>
        /// Commande pour spécifier la langue des notes
        /// </summary>
        private GeoSoilDatabase.GetCommand<Object> _LanguageNoteCommand;

        /// <summary>
        /// Wraps LanguageNote, which opens the language dialog without blocking the menu.
        /// </summary>
        public ICommand LanguageNoteCommand
        {
            get
            {
                if (_LanguageNoteCommand == null)
                    _LanguageNoteCommand = new GeoSoilDatabase.GetCommand<Object>(LanguageNote);

                return _LanguageNoteCommand;
            }

        }

        /// <summary>
        /// Commande pour spécifier la langue de l'interface
        /// </summary>
        private GeoSoilDatabase.GetCommand<Object> _LanguageWorkingCommand;

        /// <summary>
        /// Wraps LanguageWorking; the command parameter must be a culture name string because
        /// LanguageWorking casts it to String.
        /// </summary>
        public ICommand LanguageWorkingCommand
        {
            get
            {
                if (_LanguageWorkingCommand == null)
                    _LanguageWorkingCommand = new GeoSoilDatabase.GetCommand<Object>(LanguageWorking);

                return _LanguageWorkingCommand;
            }

        }

        /// <summary>
        /// Commande pour ouvrir liste des licences
        /// </summary>
        private GeoSoilDatabase.GetCommand<Object> _MenuLicenseCommand;

        public ICommand MenuLicenseCommand
        {
            get
            {
                // Built from CanOpenLicense, which always returns true, and OpenLicense.
                if (_MenuLicenseCommand == null)
                        _MenuLicenseCommand = new GeoSoilDatabase.GetCommand<Object>(CanOpenLicense, OpenLicense);
                return _MenuLicenseCommand;
            }
        }

        /// <summary>
        /// Commande pour vérifier les mises à jour
        /// </summary>
        private GeoSoilDatabase.GetCommand<Object> _MenuUpdateCommand;

        public ICommand MenuUpdateCommand
        {
            get
            {
                // Built from CanOpenUpdate, which always returns true, and OpenUpdate.
                if (_MenuUpdateCommand == null)
                    _MenuUpdateCommand = new GeoSoilDatabase.GetCommand<Object>(CanOpenUpdate, OpenUpdate);
                return _MenuUpdateCommand;
            }


        }

        /// <summary>
        /// Commande de service (Reset)
        /// </summary>
        private GeoSoilDatabase.GetCommand<Object> _MenuServiceCommand;

        public ICommand MenuServiceCommand
        {
            get
            {
                // Built from CanOpenReset, which always returns true, and OpenReset.
                if (_MenuServiceCommand == null)
                    _MenuServiceCommand = new GeoSoilDatabase.GetCommand<Object>(CanOpenReset, OpenReset);
                return _MenuServiceCommand;
            }


        }

        /// <summary>
        /// Commande pour ouvrir "A propos"
        /// </summary>
        private GeoSoilDatabase.GetCommand<Object> _OpenAboutDialogCommand;

        public ICommand OpenAboutDialogCommand
        {
            get
            {
                // Wraps OpenAboutDialog with no can-execute test.
                if (_OpenAboutDialogCommand == null)
                    _OpenAboutDialogCommand = new GeoSoilDatabase.GetCommand<Object>(OpenAboutDialog);

                return _OpenAboutDialogCommand;
            }

        }

        /// <summary>
        /// Constructeur de la classe
        /// </summary>
        public MenuViewModel(IMenuView view, IResultsService _resultsService)
        {
            // The view is stored before anything else because the next line registers this view
            // model on it.
            CurrentView = view;

            //Ajout du ViewModel au static CurrentView en cours
            CurrentView.CurrentViewModel = this;
            // The constructor parameter has the same name as the field, so the explicit this is
            // needed to assign the field and not the parameter itself.
            this._resultsService = _resultsService;

            //La fermeture de la fenêtre principale propose la sauvegarde
            Application.Current.MainWindow.Closing += MainWindow_Closing;
        }

        /// <summary>
        /// Fermeture de la fenêtre principale
        /// </summary>
        private void MainWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // SaveChangesIfNeeded returns true when the user picked Cancel or dismissed the Save
            // As dialog; setting e.Cancel then keeps the main window open.
            if (SaveChangesIfNeeded())
                e.Cancel = true;
        }

        /// <summary>
        /// Ouvre un nouveau fichier memobat
        /// </summary>
        /// <param name="obj">obj</param>
        protected void OpenNewFile(object obj)
        {
            // Stops before anything is replaced when the user cancels the save prompt.
            if (SaveChangesIfNeeded())
                return;

            //On conserve les langues en cours
            string printoutLanguage = ProjectProperties.GetThis.PrintoutLanguage;
            // Both languages are read before the template is copied in and written back after it,
            // so the blank project keeps the user's current languages.
            string workingLanguage = ProjectProperties.GetThis.WorkingLanguage;
            BinaryFormatter formatter = new BinaryFormatter();
            Uri URI = new Uri("/MenuModule;component/Resources/EmptyMemobat.dat", UriKind.Relative);
            // The empty project template is a resource embedded in the MenuModule assembly and is
            // read through the WPF resource stream.
            StreamResourceInfo info = Application.GetResourceStream(URI);
            Stream stream = info.Stream;
            try
            {
                // The template is deserialized without a custom binder, unlike files opened by
                // OpenFile.
                ResultsService _ResultsService = formatter.Deserialize(stream) as ResultsService;
                // CopySelected moves the template's content into the existing service instead of
                // replacing the reference, so every holder of _resultsService sees the new
                // project.
                _resultsService.CopySelected(_ResultsService);
                ProjectProperties.GetThis.WorkingLanguage = workingLanguage;
                // The UI resource culture is reset from the kept working language so that
                // localized strings follow it after the copy.
                BIMCommonUtils.Resources.CultureInfoResourceManager.CultureInfo = new System.Globalization.CultureInfo(workingLanguage);
                ProjectProperties.GetThis.PrintoutLanguage = printoutLanguage;
                // Tells bound controls to refresh from the newly copied data.
                GeoCommonUtils.ControlUpdate.ControlUpdate.OnControlUpdate();
                // An empty file name makes CanSaveFile false, so the next save of the new project
                // goes through Save As.
                ProjectProperties.GetThis.FileNameWithPath = String.Empty;
                SetMainWindowsTitle();
            }
            finally
            {
                // The finally block disposes the resource stream even when deserialization or
                // copying throws.
                if (stream != null)
                    stream.Dispose();
            }
            SetMainWindowsTitle();
        }

        protected bool CanOpenLicense(object obj)
        {
            // The license command is always enabled.
            return true;
        }

        /// <summary>
        /// Ouvre liste des licences
        /// </summary>
        /// <param name="obj">obj</param>
        protected void OpenLicense(object obj)
        {
            // Starts the license tool first; the license is checked afterwards.
            Licensing.LicenseChecker.StartLicenseTool();
            if (!Licensing.LicenseChecker.CheckLicense(Assembly.GetEntryAssembly().GetName().Version.ToString().Substring(0, 4), "APP_KEY_PLACEHOLDER", false, "APP_ID_PLACEHOLDER"))
                Application.Current.Shutdown();
        }

        protected bool CanOpenUpdate(object obj)
        {
            // The update command is always enabled.
            return true;
        }

        /// <summary>
        /// Ouvre liste des updates
        /// </summary>
        /// <param name="obj">obj</param>
        protected void OpenUpdate(object obj)
        {
            StreamResourceInfo pic;
            System.Drawing.Icon picIcon;
            // Loads the menu icon from the MenuModule resources and passes it to the updates
            // control.
            pic = Application.GetResourceStream(new Uri("/MenuModule;component/Resources/icone_32x32_Menu.ico", UriKind.RelativeOrAbsolute));

            picIcon = new System.Drawing.Icon(pic.Stream);
            // The control receives null as its first argument, the shared settings instance and
            // the icon built from the resource stream.
            UpdatesHelper.ShowUpdatesControl(null, CommonComponentsGeo.Configuration.Settings.Instance(), picIcon);
        }


        /// <summary>
        /// Test si on peut ouvrir Reset
        /// </summary>
        /// <returns>retourne vrai si possible à tout moment</returns>
        protected bool CanOpenReset(object obj)
        {
            // The reset command is always enabled.
            return true;
        }

        /// <summary>
        /// Ouvre Reset
        /// </summary>
        /// <param name="obj">obj</param>
        protected void OpenReset(object obj)
        {
            // Shows the clock code window modally, owned by the main window so it stays above it.
            new Protection.AskClockCodeWindow { Owner = Application.Current.MainWindow }.ShowDialog();
        }

        /// <summary>
        /// Test si on peut sauvegarder sous un nouveau nom
        /// </summary>
        /// <returns>retourne vrai si possible à tout moment</returns>
        protected bool CanSaveAsFile(object obj)
        {
            // Always true; SaveChangesIfNeeded relies on this, so the save prompt is shown every
            // time a project is about to be replaced or closed.
            return true;
        }


        /// <summary>
        /// Test si on peut sauvegarder dans le fichier actuel
        /// </summary>
        /// <returns>retourne vrai s'il y a un sol et si le nom du fichier est renseigné</returns>
        protected bool CanSaveFile(object obj)
        {
            // Needs both a soil in the results service and a non-null, non-empty file name; for
            // example, a project made by OpenNewFile has an empty name, so this returns false
            // until Save As has written it once.
            return _resultsService.IsAnySoil
                    && ProjectProperties.GetThis.FileNameWithPath != null
                    && ProjectProperties.GetThis.FileNameWithPath != String.Empty;
        }

        /// <summary>
        /// Test si on peut sauvegarder dans platform
        /// </summary>
        /// <returns>retourne vrai à tout moment</returns>
        protected bool CanSaveToPlatform(object obj)
        {
            // Saving to the platform is always enabled.
            return true;
        }

        /// <summary>
        /// Test si on peut charger depuis platform
        /// </summary>
        /// <returns>retourne vrai à tout moment</returns>
        protected bool CanOpenFromPlatform(object obj)
        {
            // Opening from the platform is always enabled.
            return true;
        }

        /// <summary>
        /// Ouvre un fichier memobat
        /// </summary>
        /// <param name="obj">obj</param>
        protected void OpenFile(object obj)
        {
            try
            {
                // The save prompt comes before the open dialog, and choosing Cancel there leaves
                // the current project untouched.
                if (SaveChangesIfNeeded())
                    return;
                OpenFileDialog openDialog = new OpenFileDialog();
                openDialog.Filter = ResultsModuleStrings.FileFilter;
                openDialog.Title = ResultsModuleStrings.FileOpen;
                // Existence checks are switched off in the dialog; a missing file surfaces as an
                // exception from File.OpenRead, which the inner catch shows as a message.
                openDialog.CheckFileExists = false;
                openDialog.CheckPathExists = false;

                if (openDialog.ShowDialog().GetValueOrDefault() == true && true)
                {
                    string res = openDialog.FileName;
                    try
                    {
                        BinaryFormatter formatter = new BinaryFormatter();
                        // ProjectFileBinder controls how the types stored in the file are resolved
                        // while deserializing.
                        formatter.Binder = new GeoSoilProfile.ProjectFileBinder();
                        using (System.IO.Stream stream = System.IO.File.OpenRead(res))
                        {

                            ResultsService _LoadedresultsService;
                            // The as cast gives null when the file holds another type; that case
                            // shows the fault message instead of copying.
                            _LoadedresultsService = formatter.Deserialize(stream) as ResultsService;
                            if (_LoadedresultsService != null)
                            {
                                _resultsService.CopySelected(_LoadedresultsService);
                                GeoCommonUtils.ControlUpdate.ControlUpdate.OnControlUpdate();
                                // The file name is stored only after a successful copy, so a
                                // failed open keeps the previous name and title.
                                ProjectProperties.GetThis.FileNameWithPath = res;

                                SetMainWindowsTitle();
                            }
                            else
                            {
                                MessageBox.Show(MenuModule.Resource.Strings.MessageBox_FaultFile, MenuModule.Resource.Strings.MessageBox_Information, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        string message;
                        // With no inner exception, the exception's own message is shown.
                        if (e.InnerException == null)
                            message = e.Message;
                        else
                            message = ((e.InnerException.Message == "FileDBLanguageFault") ? MenuModule.Resource.Strings.MessageBox_FileDBLanguageFault : MenuModule.Resource.Strings.MessageBox_FaultFile);
                        MessageBox.Show(message, MenuModule.Resource.Strings.MessageBox_Information, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    }

                }
            }
            catch (Exception e) { e.Message.ToString(); }
        }

        /// <summary>
        /// Propose la sauvegarde du projet en cours
        /// </summary>
        /// <returns>retourne vrai si l'opération en cours doit être annulée</returns>
        private Boolean SaveChangesIfNeeded()
        {
            // Returns true when the caller must abort: either the user chose Cancel, or a Save As
            // dialog was opened and nothing was written.
            Boolean cancel = false;
            MessageBoxResult iRes;
            // The flag is cleared first so that only a SaveAsFile call made during this prompt can
            // make the method return true.
            _SaveAs = false;
            if (CanSaveAsFile(new object()))
            {
                // Since CanSaveAsFile is always true, this Yes/No/Cancel box always appears.
                iRes = MessageBox.Show(MenuModule.Resource.Strings.MessageBox_SaveFile, ResultsModuleStrings.FileSave, MessageBoxButton.YesNoCancel, MessageBoxImage.Question);
                if (iRes == MessageBoxResult.Yes)
                {
                    // Yes saves in place when a file name and a soil exist, and otherwise opens
                    // Save As, which sets _SaveAs until WriteFile succeeds.
                    if (CanSaveFile(new object()))
                        SaveFile(new object());
                    else
                        SaveAsFile(new object());
                }
                else
                    cancel = (iRes == MessageBoxResult.Cancel);
            }

            if (cancel)
                return true;
            // Cases traced: No or a completed save returns false; Cancel returns true; Yes
            // followed by a dismissed Save As dialog leaves _SaveAs true and returns true.
            return _SaveAs;
        }

        /// <summary>
        /// Ouvre l'aide
        /// </summary>
        /// <param name="obj">obj</param>
        protected void ShowHelp(object obj)
        {
            string page, image, work, link;

            // Fixed help page and flag image names go into the link template.
            page = "Soil_nailing.htm";
            image = "drapeau_gb.gif";
            work = ProjectProperties.GetThis.WorkingLanguage;
            // In the format string, {0} is the page, {1} the image and {2} the working language,
            // so the help path changes with the interface language.
            link = string.Format("http://help.example/aide.html?url=http://help.example/aidektm/{2}/{0}&image={1}", page, image, work);
            // Process.Start hands the link to the system, which opens it in the default browser.
            System.Diagnostics.Process.Start(link);
        }

        /// <summary>
        /// Enregistre le memobat dans le fichier actuel
        /// </summary>
        /// <param name="obj">obj</param>
        protected void SaveFile(object obj)
        {
            // The current name comes from the shared project properties; nothing is written when
            // it is empty.
            string res = ProjectProperties.GetThis.FileNameWithPath;
            if (res != String.Empty)
                WriteFile(res);
        }

        /// <summary>
        /// Sauvegarde sous un nouveau nom
        /// </summary>
        /// <param name="obj">obj</param>
        protected void SaveAsFile(object obj)
        {
            SaveFileDialog saveDialog = new SaveFileDialog();
            saveDialog.Filter = ResultsModuleStrings.FileFilter;
            saveDialog.Title = ResultsModuleStrings.FileSave;

            // Set before the dialog opens. WriteFile clears it after a successful write, so it
            // stays true only when the user dismisses the dialog.
            _SaveAs = true;
            bool? dialogResult = saveDialog.ShowDialog();
            // GetValueOrDefault is true only for a dialog that returned true, and only then is the
            // file written.
            if (dialogResult.GetValueOrDefault() && dialogResult.HasValue)
            {
                string res = saveDialog.FileName;
                WriteFile(res);
            }
        }

        /// <summary>
        /// Ecrire memobat
        /// </summary>
        /// <param name="fileNameWithPath">Chemin et nom du fichier</param>
        private void WriteFile(string fileNameWithPath)
        {
            // The name and title are updated before the data is serialized.
            ProjectProperties.GetThis.FileNameWithPath = fileNameWithPath;
            SetMainWindowsTitle();

            //Sérialisation pour Binaire
            BinaryFormatter formatter = new BinaryFormatter();
            // FileMode.Create overwrites any existing file, and FileShare.None keeps other readers
            // and writers out while the project is written.
            using (System.IO.Stream stream = new FileStream(fileNameWithPath, FileMode.Create, FileAccess.Write, FileShare.None))
            {
                // The whole results service object graph is serialized, which is the same format
                // OpenFile and OpenNewFile deserialize.
                formatter.Serialize(stream, _resultsService);
            }
            // Reached only when serialization did not throw, which tells SaveChangesIfNeeded that
            // the Save As produced a file.
            _SaveAs = false;
        }

        /// <summary>
        /// Ouvrir memobat depuis platform
        /// </summary>
        /// <param name="obj">obj</param>
        protected void OpenFromPlatform(object obj)
        {
            // Asks the platform for an element of this application's calculation unit; a null
            // result leaves everything unchanged.
            PlatformElement entryPoint = PlatformEntry.LoadFromPlatform(Properties.Settings.Default.CalculationUnitId);

            if (entryPoint != null)
            {
                // The save prompt comes only after an element was obtained, so an empty platform
                // answer never prompts.
                if (SaveChangesIfNeeded())
                    return;

                // A non-empty content stream holds a full serialized project; an empty one means
                // only metadata parameters are available, handled in the else branch.
                if (entryPoint.ContentStream.Length > 0)
                {
                    BinaryFormatter formatter = new BinaryFormatter();
                    formatter.Binder = new GeoSoilProfile.ProjectFileBinder();
                    try
                    {
                        // Uses the same binder as OpenFile; any exception, including a bad stream,
                        // falls to the catch and shows the faulty-file message.
                        ResultsService _Loadedresults = formatter.Deserialize(entryPoint.ContentStream) as ResultsService;
                        if (_Loadedresults != null)
                        {
                            // The element name becomes the file name, with an empty string when
                            // the name is null.
                            ProjectProperties.GetThis.FileNameWithPath = entryPoint.Name != null ? entryPoint.Name : string.Empty;
                            _resultsService.CopySelected(_Loadedresults);
                            GeoCommonUtils.ControlUpdate.ControlUpdate.OnControlUpdate();
                            SetMainWindowsTitle();
                        }
                    }
                    catch
                    {
                        MessageBox.Show(MenuModule.Resource.Strings.MessageBox_FaultFile, "", MessageBoxButton.OK, MessageBoxImage.Hand);
                    }
                }
                else
                {
                    // Reads the parameter group written by SaveToPlatform under the same program
                    // name and unit.
                    Program newProgram = entryPoint.Metadata.GetProgram("NASSOL_DATA", "Metrics");
                    // The metadata path writes directly into the live service, so it needs the
                    // concrete ResultsService type to reach pileDataModel.
                    ResultsService _resultsLoad = _resultsService as ResultsService;

                    // When the parameter group is missing, or the service is not a ResultsService,
                    // the fault message is shown and nothing is changed.
                    if (newProgram == null || _resultsLoad == null)
                    {
                        MessageBox.Show(MenuModule.Resource.Strings.MessageBox_FaultFile, "", MessageBoxButton.OK, MessageBoxImage.Hand);
                    }
                    else
                    {
                        // Each parameter is applied only when its key is present, so a partial set
                        // leaves the other values as they were.
                        if (newProgram.Parameters.ContainsKey("ProjectName"))
                            ProjectProperties.GetThis.ProjectName = (string)LoadPlatformParameter("ProjectName", newProgram, Platform.Parameter.ParameterType.String);

                        if (newProgram.Parameters.ContainsKey("ElementName"))
                            ProjectProperties.GetThis.ElementName = (string)LoadPlatformParameter("ElementName", newProgram, Platform.Parameter.ParameterType.String);

                        // Only the exact string "Square" selects the square section; "Circle" or
                        // any other value selects the circular one.
                        if (newProgram.Parameters.ContainsKey("CurrentPileDim"))
                            _resultsLoad.pileDataModel.CurrentSection = ((string)LoadPlatformParameter("CurrentPileDim", newProgram, Platform.Parameter.ParameterType.String) == "Square")
                                ? PileDataModel.AllSections.S01_Square
                                : PileDataModel.AllSections.S00_Circular;

                        double NewDim;
                        // The section must be set before this step because it decides where the
                        // dimension goes. The value is read as text and parsed, so a value that
                        // does not parse is skipped.
                        if (newProgram.Parameters.ContainsKey("dDiam")
                            && double.TryParse(LoadPlatformParameter("dDiam", newProgram, Platform.Parameter.ParameterType.Double).Value, out NewDim))
                        {
                            // For example, with CurrentPileDim "Square" and dDiam 0.6, Square_A
                            // becomes 0.6 and Circle_D is left unchanged.
                            if (_resultsLoad.pileDataModel.CurrentSection == PileDataModel.AllSections.S01_Square)
                                _resultsLoad.pileDataModel.Square_A = NewDim;
                            else if (_resultsLoad.pileDataModel.CurrentSection == PileDataModel.AllSections.S00_Circular)
                                _resultsLoad.pileDataModel.Circle_D = NewDim;
                        }

                        // The parameter is converted to the model type through
                        // Platform.Parameter's explicit conversions.
                        if (newProgram.Parameters.ContainsKey("LatEarth"))
                            _resultsLoad.pileDataModel.Length = (double)LoadPlatformParameter("LatEarth", newProgram, Platform.Parameter.ParameterType.Double);

                        if (newProgram.Parameters.ContainsKey("MSoilLayers"))
                            _resultsLoad.pileDataModel.M = (int)LoadPlatformParameter("MSoilLayers", newProgram, Platform.Parameter.ParameterType.Integer);

                        if (newProgram.Parameters.ContainsKey("NSoilLayers"))
                            _resultsLoad.pileDataModel.N = (int)LoadPlatformParameter("NSoilLayers", newProgram, Platform.Parameter.ParameterType.Integer);

                        if (newProgram.Parameters.ContainsKey("R11"))
                        {
                            // R12 mirrors R11 here, and later R22 mirrors R21, because only one
                            // value of each pair is stored on the platform.
                            _resultsLoad.pileDataModel.R11 = (double)LoadPlatformParameter("R11", newProgram, Platform.Parameter.ParameterType.Double);
                            _resultsLoad.pileDataModel.R12 = _resultsLoad.pileDataModel.R11;
                        }

                        if (newProgram.Parameters.ContainsKey("R21"))
                        {
                            _resultsLoad.pileDataModel.R21 = (double)LoadPlatformParameter("R21", newProgram, Platform.Parameter.ParameterType.Double);
                            _resultsLoad.pileDataModel.R22 = _resultsLoad.pileDataModel.R21;
                        }

                        // After the parameters are applied, the element name becomes the file name
                        // and the controls and title are refreshed, as in the full-content path.
                        ProjectProperties.GetThis.FileNameWithPath = entryPoint.Name != null ? entryPoint.Name : string.Empty;
                        GeoCommonUtils.ControlUpdate.ControlUpdate.OnControlUpdate();
                        SetMainWindowsTitle();
                    }
                }
            }
        }

        /// <summary>
        /// Sauvegarder memobat dans platform
        /// </summary>
        /// <param name="obj">obj</param>
        protected void SaveToPlatform(object obj)
        {
            //Mise en place du context platform
            PlatformElement outputEntry = new PlatformElement();
            // The element is tagged with the same calculation unit id that OpenFromPlatform loads.
            outputEntry.CalculationUnitId = Properties.Settings.Default.CalculationUnitId;

            BinaryFormatter formatter = new BinaryFormatter();
            // The full project is serialized into the element's content stream, so
            // OpenFromPlatform takes its full-content path for this element.
            formatter.Serialize(outputEntry.ContentStream, _resultsService);

            // The program name and unit must match the GetProgram call in OpenFromPlatform for the
            // metadata to be read back.
            Program newProgram = new Program("NASSOL_DATA", "Metrics");

            // R11 and R21 are nullable on the first pile; a missing value is sent as 0.
            double r11 = _resultsService.PileParameters[0].R11.HasValue ? _resultsService.PileParameters[0].R11.Value : 0d;
            double r21 = _resultsService.PileParameters[0].R21.HasValue ? _resultsService.PileParameters[0].R21.Value : 0d;

            //Paramètres à transmettre
            newProgram.Add(CreatePlatformParameter(ProjectProperties.GetThis.ProjectName, "ProjectName", "Project"));
            newProgram.Add(CreatePlatformParameter(ProjectProperties.GetThis.ElementName, "ElementName", "Project"));
            // All pile parameters come from the first entry of PileParameters.
            newProgram.Add(CreatePlatformParameter(_resultsService.PileParameters[0].D, "dDiam", "Pile"));
            newProgram.Add(CreatePlatformParameter(_resultsService.PileParameters[0].Length, "LatEarth", "Pile"));
            // The section is written as "Square" or "Circle", the strings OpenFromPlatform tests
            // for.
            newProgram.Add(CreatePlatformParameter(_resultsService.PileParameters[0].CurrentSection == PileDataModel.AllSections.S01_Square ? "Square" : "Circle", "CurrentPileDim", "Pile"));
            newProgram.Add(CreatePlatformParameter(_resultsService.PileParameters[0].M, "MSoilLayers", "Pile"));
            newProgram.Add(CreatePlatformParameter(_resultsService.PileParameters[0].N, "NSoilLayers", "Pile"));
            newProgram.Add(CreatePlatformParameter(r11, "R11", "Pile"));
            newProgram.Add(CreatePlatformParameter(r21, "R21", "Pile"));

            // The parameter group is wrapped in metadata and attached to the element before
            // saving.
            Metadata metadata = new Metadata();
            metadata.Add(newProgram);
            outputEntry.InitMetadata(metadata);

            // The stream is rewound because serialization left its position at the end; without
            // this the platform would read from the end.
            outputEntry.ContentStream.Position = 0;

            PlatformEntry.SaveToPlatform(outputEntry);
        }

        /// <summary>
        /// Ouvre le navigateur de platform
        /// </summary>
        /// <param name="obj">obj</param>
        protected void BrowsePlatform(object obj)
        {
            // Hands browsing over to the platform entry component; this view model keeps no state
            // for it.
            PlatformEntry.BrowsePlatform();
        }

        /// <summary>
        /// Ouvre la fenetre "A propos"
        /// </summary>
        /// <param name="obj">obj</param>
        protected void OpenAboutDialog(object obj)
        {
            // The full entry assembly version string is read here and shortened when the dialog is
            // built.
            string revision = Assembly.GetEntryAssembly().GetName().Version.ToString();
            // Takes the first AssemblyTitleAttribute of the entry assembly, trimmed of surrounding
            // spaces.
            string title = (Assembly.GetEntryAssembly().GetCustomAttributes(typeof(AssemblyTitleAttribute), false)[0] as AssemblyTitleAttribute).Title.Trim();
            Window aboutDialog;
            aboutDialog = new AboutDialog(WindowAboutQuadeLio.Resources.Strings.Texts.NameMaster + " - " + title.Substring(title.Length - 4), revision.Substring(0, 6), BIMCommonUtils.Resources.CultureInfoResourceManager.CultureInfo.Name);
            aboutDialog.Owner = Application.Current.MainWindow;
            // The dialog reuses the main window's icon and stays above it as its owner.
            aboutDialog.Icon = Application.Current.MainWindow.Icon;
            aboutDialog.ShowDialog();
        }



        /// <summary>
        /// Ouvre la fenetre de gestion des projets
        /// </summary>
        /// <param name="obj">obj</param>
        protected void ProjectInformation(object obj)
        {
            ProjectPropertiesPopUp propertiesWindow = null;

            // A new properties window is created on every call.
            if (propertiesWindow == null)
                propertiesWindow = new ProjectPropertiesPopUp();

            propertiesWindow.Owner = Application.Current.MainWindow;
            propertiesWindow.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;
           //Affichage modal
            propertiesWindow.ShowDialog();
            // Only an accepted dialog copies values back; closing it any other way leaves the
            // project properties as they were.
            if (propertiesWindow.DialogResult == true)
            {
            ProjectPropertiesPopUpReturn Results = propertiesWindow.Results;
            propertiesWindow.Close();

            // Only the project name and description are taken from the dialog's results.
            ProjectProperties.GetThis.ProjectName = Results.ProjectName;
            ProjectProperties.GetThis.Description = Results.Description;
            }
        }

       /// <summary>
        /// Ouvre la fenetre de gestion de la langue jeu de données
       /// </summary>
       /// <param name="obj">obj</param>
        protected void LanguageNote(object obj)
        {
            LanguageDialogView languageWindow = null;
            // A new language window is created on every call.
            if (languageWindow == null)
                languageWindow = new LanguageDialogView();

            languageWindow.Owner = Application.Current.MainWindow;
            // Show is non-modal, so the user can keep working while the window is open.
            languageWindow.Show();
        }

        /// <summary>
        /// Ouvre la fenetre de gestion de la langue interface
        /// </summary>
        /// <param name="obj">obj</param>
        protected void LanguageWorking(object obj)
        {
            // The command parameter is expected to be a culture name string such as "fr-FR", since
            // it goes straight to CultureInfo.
            String Language = (String)obj;
            // Selecting the language already in use does nothing.
            if (ProjectProperties.GetThis.WorkingLanguage != Language)
            {
                ProjectProperties.GetThis.WorkingLanguage = Language;
                // Switching the resource culture changes the language of the localized UI strings.
                BIMCommonUtils.Resources.CultureInfoResourceManager.CultureInfo = new System.Globalization.CultureInfo(Language);
                // The view is told which language is now active.
                CurrentView.CheckWorkingLanguage(Language);
            }
        }


        /// <summary>
        /// Fermer l'application
        /// </summary>
        /// <param name="obj">obj</param>
        protected void Exit(object obj)
        {
            // Closing goes through MainWindow_Closing, so unsaved work is offered for saving and
            // Cancel keeps the application open.
            Application.Current.MainWindow.Close();
        }

        /// <summary>
        /// Positionner le nom du fichier dans le titre de l'application
        /// </summary>
        protected void SetMainWindowsTitle()
        {
            (Application.Current.MainWindow).Title =  ((ProjectProperties.GetThis.ContextApplication != GeoCommonUtils.Enum.ContextApplicationEnum.CalculationPlatform) ?
                GeoCommonUtils.Resources.CommonStrings.ApplicationPilesNameStandAlone + " - " + GeoCommonUtils.Resources.CommonStrings.Project + " : "
                                        + Path.GetFileName(ProjectProperties.GetThis.FileNameWithPath + ((ProjectProperties.GetThis.IsTrial) ? " - " + GeoCommonUtils.Resources.CommonStrings.Trial : string.Empty))
               : GeoCommonUtils.Resources.CommonStrings.ApplicationName);
        }

        /// <summary>
        /// Crée un paramètre platform réel
        /// </summary>
        private static Platform.Parameter CreatePlatformParameter(double value, string name, string group)
        {
            // Relies on Platform.Parameter's explicit conversion from double, then sets the name
            // and group that identify the value in the metadata.
            Platform.Parameter parameter = (Platform.Parameter)value;
            parameter.Name = name;
            parameter.Group = group;
            return parameter;
        }

        /// <summary>
        /// Crée un paramètre platform texte
        /// </summary>
        private static Platform.Parameter CreatePlatformParameter(string value, string name, string group)
        {
            // Same as the double overload, through the conversion from string.
            Platform.Parameter parameter = (Platform.Parameter)value;
            parameter.Name = name;
            parameter.Group = group;
            return parameter;
        }

        /// <summary>
        /// Crée un paramètre platform entier
        /// </summary>
        private static Platform.Parameter CreatePlatformParameter(int value, string name, string group)
        {
            // Same as the double overload, through the conversion from int.
            Platform.Parameter parameter = (Platform.Parameter)value;
            parameter.Name = name;
            parameter.Group = group;
            return parameter;
        }

        /// <summary>
        /// Crée un paramètre platform booléen
        /// </summary>
        private static Platform.Parameter CreatePlatformParameter(bool value, string name, string group)
        {
            // Same as the double overload, through the conversion from bool.
            Platform.Parameter parameter = (Platform.Parameter)value;
            parameter.Name = name;
            parameter.Group = group;
            return parameter;
        }

        /// <summary>
        /// Lit un paramètre platform dans le type demandé
        /// </summary>
        private static Platform.Parameter LoadPlatformParameter(string name, Program program, Platform.Parameter.ParameterType type)
        {
            Platform.Parameter parameter = null;
            object value;
            // A missing name leaves the result null.
            if (program.TryGetValue(name, out value))
            {
                try
                {
                    // The stored value is unboxed to the requested CLR type and converted to a
                    // Parameter. Unknown types are treated as strings.
                    switch (type)
                    {
                        case Platform.Parameter.ParameterType.String:
                            // A value whose stored type differs from the requested one makes the
                            // cast throw; the empty catch swallows it and the method returns null.
                            parameter = (Platform.Parameter)(string)value;
                            break;
                        case Platform.Parameter.ParameterType.Double:
                            parameter = (Platform.Parameter)(double)value;
                            break;
                        case Platform.Parameter.ParameterType.Boolean:
                            parameter = (Platform.Parameter)(bool)value;
                            break;
                        case Platform.Parameter.ParameterType.Integer:
                            parameter = (Platform.Parameter)(int)value;
                            break;
                        default:
                            parameter = (Platform.Parameter)(string)value;
                            break;
                    }
                }
                catch
                {
                }
            }
            return parameter;
        }

        /// <summary>
        /// Lit un paramètre platform
        /// </summary>
        private static Platform.Parameter LoadPlatformParameter(string name, Program program)
        {
            Platform.Parameter parameter = null;
            // Reads the parameter straight from the Parameters dictionary with no type conversion;
            // it returns null when the name is absent.
            program.Parameters.TryGetValue(name, out parameter);
            return parameter;
        }

        /// <summary>
        /// Vue courante du menu
        /// </summary>
        public IMenuView CurrentView { get; set; }
    }
}
