/*
 * Turns an HTML string into a PDF in two passes. ReadBlocks walks the parsed HTML tree and
 * flattens it into a list of text, heading and bullet blocks. Write then lays those blocks out
 * line by line on A4 pages, wrapping with Wrap and starting a new page when the next line would
 * cross the bottom margin. CreatePDF runs both passes, saves to the path from GetFilePath, and
 * passes the callback either CreatedMessage or the exception's message. PrintPDF only opens a file
 * that already exists at that same path, so CreatePDF must first run with the same file name.
 */
using System.Text;
using HtmlAgilityPack;
using Microsoft.Maui.Storage;
using PdfSharp.Drawing;
using PdfSharp.Fonts;
using PdfSharp.Pdf;
using DrariNo.ViewModels;

namespace DrariNo.Services.Misc;

/// <summary>
/// Makes a PDF file (PDFsharp) from simple HTML such as the recipe's (headings, paragraphs, lists,
/// line breaks; HtmlAgilityPack reads it), on A4 pages with the text wrapped and paged, in the
/// device's cache folder. Printing hands the file to the device, which opens it in its PDF viewer
/// (print is there).
/// </summary>
public class PDFGeneratorService : IPDFGeneratorService
{
    /// <summary>The answer the recipe page waits for; any other text is the failure's message.</summary>
    public const string CreatedMessage = "PDF created successfully";

    /// <summary>
    /// Margin is in points, PDFsharp's unit, and is kept on all four sides of each page; the two
    /// sizes are font sizes in points.
    /// </summary>
    private const double Margin = 50;
    private const double BodySize = 11;
    private const double HeadingSize = 16;

    /// <summary>
    /// Each of these elements closes the current block and opens a new one; any other element, such
    /// as span or b, only passes its text into the block around it.
    /// </summary>
    private static readonly HashSet<string> BlockElements = new(StringComparer.OrdinalIgnoreCase)
    {
        "p", "div", "h1", "h2", "h3", "h4", "h5", "h6", "ul", "ol", "li", "br", "tr", "table", "section", "article", "header", "footer", "body"
    };

    /// <summary>
    /// The whole subtree of each of these is dropped, so CSS, scripts and the head's title never
    /// reach the page.
    /// </summary>
    private static readonly HashSet<string> SkippedElements = new(StringComparer.OrdinalIgnoreCase)
    {
        "style", "script", "head", "title"
    };

    public void CreatePDF(string htmlDoc, string fileName, PDFCreationHandler pdfCreationResponse)
    {
        string answer;
        try
        {
            var path = GetFilePath(fileName);
            // Creates the target folder if it is missing, which matters for the temporary-folder
            // fallback.
            Directory.CreateDirectory(Path.GetDirectoryName(path)!);
            // A null document becomes an empty block list, and Write still saves one blank page,
            // because it always opens a first page.
            Write(ReadBlocks(htmlDoc ?? string.Empty), Path.GetFileNameWithoutExtension(fileName), path);
            answer = CreatedMessage;
        }
        catch (Exception ex)
        {
            // Any failure here, such as no usable font or an unwritable folder, is tracked, and
            // its message becomes the answer.
            ex.TrackError();
            answer = ex.Message;
        }

        // The callback runs once on success and once on failure, and it may be null.
        pdfCreationResponse?.Invoke(answer);
    }

    public void PrintPDF(string fileName)
    {
        var path = GetFilePath(fileName);
        if (File.Exists(path))
        {
            // Fire-and-forget: PrintPDF returns before the viewer opens, so OpenAsync catches its
            // own errors. A missing file does nothing.
            _ = OpenAsync(path);
        }
    }

    /// <summary>The file's place in the app's cache folder.</summary>
    public string GetFilePath(string fileName)
    {
        string folder;
        try
        {
            folder = FileSystem.Current.CacheDirectory;
        }
        catch (NotImplementedException)
        {
            // A host without Essentials' file system: the machine's temporary folder.
            folder = Path.Combine(Path.GetTempPath(), "DrariNo");
        }

        // Only the name part of fileName is kept, so "a/recipe.pdf" lands at the cache folder plus
        // "recipe.pdf".
        return Path.Combine(folder, Path.GetFileName(fileName));
    }

    private static async Task OpenAsync(string path)
    {
        try
        {
            await Launcher.Default.OpenAsync(new OpenFileRequest(Path.GetFileName(path), new ReadOnlyFile(path, "application/pdf")));
        }
        catch (Exception ex)
        {
            ex.TrackError();
        }
    }

    #region HTML

    private enum BlockKind
    {
        Text,
        Heading,
        Bullet
    }

    private sealed record Block(BlockKind Kind, string Text);

    /// <summary>
    /// The document's text as blocks: each heading, paragraph, list item or line is one block,
    /// its white space collapsed and its entities decoded.
    /// </summary>
    private static List<Block> ReadBlocks(string html)
    {
        var document = new HtmlDocument();
        document.LoadHtml(html);

        var blocks = new List<Block>();
        var text = new StringBuilder();
        var kind = BlockKind.Text;

        void Flush()
        {
            // Splitting on null splits on any white space, so "  a\n b " becomes "a b", and a
            // block of only white space adds nothing. The builder is always cleared.
            var value = string.Join(' ', text.ToString().Split((char[])null, StringSplitOptions.RemoveEmptyEntries));
            if (value.Length > 0)
            {
                blocks.Add(new Block(kind, value));
            }
            text.Clear();
        }

        void Walk(HtmlNode node)
        {
            switch (node.NodeType)
            {
                case HtmlNodeType.Text:
                    // No space is added between nodes, so "<b>a</b>b" reads as "ab".
                    text.Append(HtmlEntity.DeEntitize(node.InnerText));
                    return;
                case HtmlNodeType.Comment:
                    return;
            }

            if (SkippedElements.Contains(node.Name))
            {
                return;
            }

            if (!BlockElements.Contains(node.Name))
            {
                foreach (var child in node.ChildNodes)
                {
                    Walk(child);
                }
                return;
            }

            // Flushing first keeps the text that came before this element in the outer block,
            // under the outer kind.
            Flush();
            var outer = kind;
            // Matches any two-letter name of h plus a digit. Other block elements inherit the
            // outer kind, so "<li>a<p>b</p>c</li>" yields three bullet blocks.
            if (node.Name.Length == 2 && node.Name[0] is 'h' or 'H' && char.IsDigit(node.Name[1]))
            {
                kind = BlockKind.Heading;
            }
            else if (node.Name.Equals("li", StringComparison.OrdinalIgnoreCase))
            {
                kind = BlockKind.Bullet;
            }

            foreach (var child in node.ChildNodes)
            {
                Walk(child);
            }

            Flush();
            // Restoring the saved kind stops a heading or bullet from leaking into the blocks that
            // follow.
            kind = outer;
        }

        Walk(document.DocumentNode);
        // Catches any text still pending when the walk ends, for example a plain string with no
        // tags.
        Flush();
        return blocks;
    }

    #endregion

    #region PDF

    private static void Write(List<Block> blocks, string title, string path)
    {
        // Must come before the XFont constructors, which need a resolver to find the faces.
        DeviceFontResolver.Register();

        var document = new PdfDocument();
        document.Info.Title = title;

        var body = new XFont(DeviceFontResolver.Family, BodySize, XFontStyleEx.Regular);
        var heading = new XFont(DeviceFontResolver.Family, HeadingSize, XFontStyleEx.Bold);

        PdfPage page = null;
        XGraphics graphics = null;
        double y = 0;

        // NewPage shares page, graphics and y with the loop. It disposes the previous page's
        // graphics before opening the next page.
        void NewPage()
        {
            graphics?.Dispose();
            page = document.AddPage();
            page.Size = PdfSharp.PageSize.A4;
            graphics = XGraphics.FromPdfPage(page);
            y = Margin;
        }

        NewPage();
        foreach (var block in blocks)
        {
            var font = block.Kind == BlockKind.Heading ? heading : body;
            // Bullet text starts 14 points in, and the bullet sign is drawn at the margin in that
            // gap.
            var indent = block.Kind == BlockKind.Bullet ? 14 : 0;
            var width = page.Width.Point - 2 * Margin - indent;
            var lineHeight = font.GetHeight() * 1.2;

            var lines = Wrap(graphics, block.Text, font, width);
            for (var i = 0; i < lines.Count; i++)
            {
                // Checked before each line, so a long block can split across pages. Each line must
                // end at least Margin above the bottom edge.
                if (y + lineHeight > page.Height.Point - Margin)
                {
                    NewPage();
                }

                if (i == 0 && block.Kind == BlockKind.Bullet)
                {
                    graphics.DrawString("•", font, XBrushes.Black, new XPoint(Margin, y), XStringFormats.TopLeft);
                }

                graphics.DrawString(lines[i], font, XBrushes.Black, new XPoint(Margin + indent, y), XStringFormats.TopLeft);
                y += lineHeight;
            }

            // A little room after each paragraph, more after a heading.
            y += block.Kind == BlockKind.Heading ? lineHeight * 0.5 : lineHeight * 0.3;
        }

        // The last page's graphics must be disposed before saving.
        graphics.Dispose();
        document.Save(path);
    }

    /// <summary>
    /// The text cut into lines that fit the width, at spaces; a word wider than a line is cut.
    /// </summary>
    private static List<string> Wrap(XGraphics graphics, string text, XFont font, double width)
    {
        var lines = new List<string>();
        var line = string.Empty;

        // Flush leaves single spaces between words, so no word here is empty.
        foreach (var word in text.Split(' '))
        {
            var candidate = line.Length == 0 ? word : line + " " + word;
            if (graphics.MeasureString(candidate, font).Width <= width)
            {
                line = candidate;
                continue;
            }

            if (line.Length > 0)
            {
                lines.Add(line);
            }

            line = word;
            // Splits a word wider than the line. The cut shrinks one character at a time until the
            // prefix fits, but never below one character, so even a too-wide single character ends
            // the loop. The last piece stays in line and can take the next words.
            while (line.Length > 1 && graphics.MeasureString(line, font).Width > width)
            {
                var cut = line.Length - 1;
                while (cut > 1 && graphics.MeasureString(line[..cut], font).Width > width)
                {
                    cut--;
                }
                lines.Add(line[..cut]);
                line = line[cut..];
            }
        }

        if (line.Length > 0)
        {
            lines.Add(line);
        }

        return lines;
    }

    /// <summary>
    /// PDFsharp reads its fonts through a resolver: this one hands it a sans-serif regular and bold
    /// face from the device's own fonts (Android's system fonts, or the fonts folders of Linux,
    /// Windows and macOS).
    /// </summary>
    private sealed class DeviceFontResolver : IFontResolver
    {
        /// <summary>
        /// Only a label: ResolveTypeface ignores the family name, so every font request maps to
        /// these two faces.
        /// </summary>
        public const string Family = "DrariNo Sans";

        /// <summary>
        /// Searched in this order, each with its subfolders. The Fonts special folder can be empty
        /// and is skipped in Find.
        /// </summary>
        private static readonly string[] Folders =
        {
            "/system/fonts",
            "/usr/share/fonts",
            "/usr/local/share/fonts",
            "/Library/Fonts",
            "/System/Library/Fonts",
            Environment.GetFolderPath(Environment.SpecialFolder.Fonts)
        };

        private static readonly string[] RegularFiles =
        {
            "Roboto-Regular.ttf", "DroidSans.ttf", "NotoSans-Regular.ttf", "DejaVuSans.ttf", "LiberationSans-Regular.ttf", "arial.ttf", "Arial.ttf"
        };

        private static readonly string[] BoldFiles =
        {
            "Roboto-Bold.ttf", "DroidSans-Bold.ttf", "NotoSans-Bold.ttf", "DejaVuSans-Bold.ttf", "LiberationSans-Bold.ttf", "arialbd.ttf", "Arial Bold.ttf"
        };

        private static readonly object Gate = new();
        private static string _regular;
        private static string _bold;

        public static void Register()
        {
            lock (Gate)
            {
                // Once installed, the resolver keeps the paths it found the first time.
                if (GlobalFontSettings.FontResolver is DeviceFontResolver)
                {
                    return;
                }

                // The error surfaces through CreatePDF's answer. A missing bold face falls back to
                // the regular one.
                _regular = Find(RegularFiles) ?? throw new InvalidOperationException("The device has no font to write the PDF with.");
                _bold = Find(BoldFiles) ?? _regular;

                // Only installs itself when no resolver is set yet, and leaves a resolver set
                // elsewhere in place.
                if (GlobalFontSettings.FontResolver == null)
                {
                    GlobalFontSettings.FontResolver = new DeviceFontResolver();
                }
            }
        }

        public FontResolverInfo ResolveTypeface(string familyName, bool isBold, bool isItalic) =>
            new(isBold ? "bold" : "regular", false, isItalic);

        public byte[] GetFont(string faceName) => File.ReadAllBytes(faceName == "bold" ? _bold : _regular);

        private static string Find(string[] names)
        {
            // The first folder holding any listed name wins; within a folder, names are tried in
            // list order. Unreadable folders are skipped.
            foreach (var folder in Folders.Where(f => !string.IsNullOrEmpty(f) && Directory.Exists(f)))
            {
                foreach (var name in names)
                {
                    try
                    {
                        var file = Directory.EnumerateFiles(folder, name, SearchOption.AllDirectories).FirstOrDefault();
                        if (file != null)
                        {
                            return file;
                        }
                    }
                    catch (Exception ex) when (ex is UnauthorizedAccessException or IOException)
                    {
                    }
                }
            }

            return null;
        }
    }

    #endregion
}
