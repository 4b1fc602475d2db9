/*
 * Holds one book's title, author and file path, fixed at construction; BookRepository stores these
 * three as one tab-separated line and reads them back.
 */
namespace SyveLix.Winform;

public class Book
{
    public Book(string title, string author, string filePath)
    {
        Title = title;
        Author = author;
        // The path the import opened, which is the file name chosen in the import dialog.
        FilePath = filePath;
    }

    public string Title { get; }
    public string Author { get; }
    public string FilePath { get; }

    /// <summary>
    /// What BookListBox shows for the book.
    /// </summary>
    public override string ToString() => $"{Title} - {Author}";
}
