/*
 * Fills the main form's book list box from the repository on load, and lets the user pick an EPUB
 * file to import before reloading that list. Both async void event handlers catch every exception,
 * write it to debug output and show an error message box, so failures never escape to the message
 * loop.
 */
using System.Diagnostics;

namespace SyveLix.Winform;

public partial class MainForm : Form
{
    private readonly BookRepository Repo = new();
    private readonly EpubImporter Importer;

    private async void HandleMainFormLoad(object sender, EventArgs e)
    {
        try
        {
            // The database has to be initialised before the first read in RefreshBookListAsync.
            await Repo.InitDatabaseAsync();
            await RefreshBookListAsync();
        }
        catch(Exception ex)
        {
            Debug.WriteLine(ex.ToString());

            MessageBox.Show(
                $"Repo Loaded Error! \nException:{ex.Message}",
                "MainForm Load Error",
                MessageBoxButtons.OK,
                MessageBoxIcon.Error
            );
        }
    }

    private async Task RefreshBookListAsync()
    {
        var books = await Repo.GetAllBooksAsync();
        // Setting DataSource again rebinds the list box to the newly fetched collection.
        BookListBox.DataSource = books;
    }

    private async void HandleImportButtonClick(object sender, EventArgs e)
    {
        using var dialog = new OpenFileDialog()
        {
            Filter = "EPUB Files|*.epub"
        };

        if(dialog.ShowDialog() == DialogResult.OK)
        {
            try
            {
                // Disabling the button keeps a second click from starting an overlapping import;
                // the finally block turns it back on after success or failure.
                ImportButton.Enabled = false;

                var filePath = dialog.FileName;
                await Importer.ImportAsync(filePath);

                MessageBox.Show(
                    $"Import epub successfully! \nfilePath:{filePath}",
                    "EPUB Import OK!",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information
                );

                // The list is reloaded only after a successful import, since an exception jumps
                // straight to the catch.
                await RefreshBookListAsync();
            }
            catch(Exception ex)
            {
                Debug.WriteLine(ex.ToString());

                MessageBox.Show(
                    $"Import epub Failed! \nException:{ex}",
                    "EPUB Import Error",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error
                );
            }
            finally
            {
                ImportButton.Enabled = true;
            }
        }
    }
}
