namespace SyveLix.Winform;

/// <summary>
/// The book store: a plain file in the user's application-data folder, one line a book with
/// title, author and file path separated by tabs.
/// </summary>
public class BookRepository
{
    private readonly string storePath = Path.Combine(
        Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "SyveLix", "books.txt");

    public Task InitDatabaseAsync()
    {
        Directory.CreateDirectory(Path.GetDirectoryName(storePath));
        if (!File.Exists(storePath))
            File.WriteAllText(storePath, string.Empty);

        return Task.CompletedTask;
    }

    public Task<List<Book>> GetAllBooksAsync()
    {
        var books = File.ReadAllLines(storePath)
            .Select(line => line.Split('\t'))
            .Select(fields => new Book(fields[0], fields[1], fields[2]))
            .ToList();

        return Task.FromResult(books);
    }

    public Task AddBookAsync(Book book)
    {
        File.AppendAllText(storePath, $"{book.Title}\t{book.Author}\t{book.FilePath}{Environment.NewLine}");

        return Task.CompletedTask;
    }
}
