/*
 * Drives MainForm's book list through a store file in a per-test folder: books put in the store
 * show up as "Title - Author", an EPUB chosen through Import is added and listed, and a file that
 * isn't an EPUB leaves the store empty. Ui answers the modal windows: first the file dialog, then
 * the message box that reports the result.
 */
using System.IO.Compression;
using Xunit;

namespace SyveLix.Winform.Tests;

public class BookTests : StoreFolderTest
{
    /// <summary>
    /// Builds a minimal EPUB 3. The mimetype entry comes first and is stored uncompressed, as the
    /// format requires. The container points at content.opf, and the package has an identifier,
    /// title, creator, language and a nav document.
    /// </summary>
    private string WriteEpub(string title, string author)
    {
        string path = Path.Combine(folder, "book.epub");
        using var zip = ZipFile.Open(path, ZipArchiveMode.Create);
        void Add(string name, string text, CompressionLevel level = CompressionLevel.Optimal)
        {
            using var writer = new StreamWriter(zip.CreateEntry(name, level).Open());
            writer.Write(text);
        }
        Add("mimetype", "application/epub+zip", CompressionLevel.NoCompression);
        Add("META-INF/container.xml",
            "<?xml version=\"1.0\"?><container version=\"1.0\" xmlns=\"urn:oasis:names:tc:opendocument:xmlns:container\">" +
            "<rootfiles><rootfile full-path=\"OEBPS/content.opf\" media-type=\"application/oebps-package+xml\"/></rootfiles></container>");
        Add("OEBPS/content.opf",
            "<?xml version=\"1.0\"?><package xmlns=\"http://www.idpf.org/2007/opf\" version=\"3.0\" unique-identifier=\"id\">" +
            "<metadata xmlns:dc=\"http://purl.org/dc/elements/1.1/\"><dc:identifier id=\"id\">book-1</dc:identifier>" +
            $"<dc:title>{title}</dc:title><dc:creator>{author}</dc:creator><dc:language>en</dc:language></metadata>" +
            "<manifest><item id=\"nav\" href=\"nav.xhtml\" media-type=\"application/xhtml+xml\" properties=\"nav\"/></manifest>" +
            "<spine><itemref idref=\"nav\"/></spine></package>");
        Add("OEBPS/nav.xhtml",
            "<?xml version=\"1.0\"?><html xmlns=\"http://www.w3.org/1999/xhtml\" xmlns:epub=\"http://www.idpf.org/2007/ops\">" +
            "<head><title>Contents</title></head><body><nav epub:type=\"toc\"><ol><li><a href=\"nav.xhtml\">Contents</a></li></ol></nav></body></html>");
        return path;
    }

    [Fact]
    public void Load_ListsTheStoredBooks()
    {
        var repo = new BookRepository();
        repo.InitDatabaseAsync().Wait();
        repo.AddBookAsync(new Book("Optics", "Hecht", "/books/optics.epub")).Wait();
        repo.AddBookAsync(new Book("Spectra", "Kim", "/books/spectra.epub")).Wait();

        Ui.Run(() =>
        {
            using var form = new MainForm();
            form.Show();
            var list = Ui.Find<ListBox>(form, "BookListBox");

            // The list may fill after Show returns, so the test waits for both books; the items
            // keep the order in which they were added.
            Ui.WaitUntil(() => list.Items.Count == 2);
            Assert.Equal(new[] { "Optics - Hecht", "Spectra - Kim" }, list.Items.Cast<object>().Select(list.GetItemText));
        });
    }

    [Fact]
    public void Import_AddsTheEpubAndListsIt() => Ui.Run(() =>
    {
        string path = WriteEpub("Light and Colour", "Jane Doe");
        using var form = new MainForm();
        form.Show();
        var list = Ui.Find<ListBox>(form, "BookListBox");
        string caption = null;

        // The dialog's handler registers the next one before choosing, so its snapshot of open
        // windows already holds the dialog and the message box shown after the import is the next
        // new window.
        Ui.OnNextWindow(dialog =>
        {
            Ui.OnNextWindow(box => { caption = box.Text; Ui.Dismiss(box); });
            Ui.Choose(dialog, path);
        });
        Ui.Find<Button>(form, "ImportButton").PerformClick();

        Ui.WaitUntil(() => list.Items.Count == 1);
        Assert.Equal("EPUB Import OK!", caption);
        Assert.Equal("Light and Colour - Jane Doe", list.GetItemText(list.Items[0]));
        // List items are the Book objects themselves, each carrying the chosen path.
        Assert.Equal(path, ((Book)list.Items[0]).FilePath);
    });

    [Fact]
    public void Import_OfAFileThatIsNotAnEpub_ShowsTheErrorAndAddsNothing() => Ui.Run(() =>
    {
        string path = Path.Combine(folder, "notes.epub");
        File.WriteAllText(path, "not a book");
        using var form = new MainForm();
        form.Show();
        var import = Ui.Find<Button>(form, "ImportButton");
        string caption = null;

        Ui.OnNextWindow(dialog =>
        {
            Ui.OnNextWindow(box => { caption = box.Text; Ui.Dismiss(box); });
            Ui.Choose(dialog, path);
        });
        import.PerformClick();

        Ui.WaitUntil(() => caption != null);
        // Waiting for Import to be enabled again lets the import end before the store is read.
        Ui.WaitUntil(() => import.Enabled);
        Assert.Equal("EPUB Import Error", caption);
        // A fresh repository reads the same store, since its folder follows the XDG_CONFIG_HOME
        // set for this test.
        Assert.Empty(new BookRepository().GetAllBooksAsync().Result);
    });
}
