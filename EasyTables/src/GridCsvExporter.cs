using System.IO;
using System.Windows.Forms;
using EasyTables.Properties;
using FormsAndControls;

/// <summary>
/// Déclaration de la classe <c>GridCsvExporter</c>.
/// </summary>
public sealed class GridCsvExporter
{
    #region Methods

    /// <summary>
    /// Méthode de sauvegarde automatique du tableau.
    /// </summary>
    /// <param name="dataGrid">Tableau à sauvegarder</param>
    /// <returns>
    /// <para>True : le tableau à été sauvegardé</para>
    /// <para>False : le tableau n'a pas été sauvegardé</para>
    /// </returns>
    public static bool SaveGridAsCsv(EasyDataGridView dataGrid)
    {
        var usersFile = Container.GetUserFilePath();
        var parentFolders = Path.GetDirectoryName(usersFile);
        if (!Directory.Exists(parentFolders))
        {
            Directory.CreateDirectory(parentFolders);
        }
        Easy.IO.Csv csvFile;
        // The CSV uses the delimiter from the user settings.
        dataGrid.GetCsv(out csvFile, Settings.Default.Delimiter);
        // The result is whatever Csv.Save reports.
        if (!csvFile.Save(usersFile))
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Méthode permettant de rendre automatiquement le tableau sauvegardé.
    /// </summary>
    /// <param name="owner">
    /// <c>IWin32Window</c> propriétaire de la boîte de dialogue.
    /// </param>
    /// <returns>
    /// <para>True : l'action c'est déroulée sans problème</para>
    /// <para>False : aucune sauvegarde n'existe ou l'utilisateur a choisit de ne pas rendre le tableau</para>
    /// </returns>
    public static bool ConfirmOpenCsv(IWin32Window owner)
    {
        var usersFile = Container.GetUserFilePath();
        // Without an autosave file, nothing is asked.
        if (!File.Exists(usersFile))
        {
            return false;
        }
        var question = ResourceStrings.Get(-121388877);
        var caption = ResourceStrings.Get(-121388754);
        if (MessageBox.Show(owner, question, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
        {
            // Answering No deletes the autosave, so the question isn't asked again.
            File.Delete(usersFile);
            return false;
        }
        AppState.GetFormBase().LoadCsv(usersFile, false, false);
        // The autosave is deleted only after loading, so it is restored once. If LoadCsv throws,
        // the file remains.
        File.Delete(usersFile);
        return true;
    }

    #endregion
}
