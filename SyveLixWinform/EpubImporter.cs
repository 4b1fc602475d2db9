using VersOne.Epub;

namespace SyveLix.Winform;

/// <summary>
/// Reads an EPUB file's title and author and adds the book to the repository. A file that
/// isn't an EPUB throws.
/// </summary>
public class EpubImporter
{
    private readonly BookRepository repo;

    public EpubImporter(BookRepository repo)
    {
        this.repo = repo;
    }

    public async Task ImportAsync(string filePath)
    {
        using var book = await EpubReader.OpenBookAsync(filePath);

        await repo.AddBookAsync(new Book(book.Title, book.Author, filePath));
    }
}
