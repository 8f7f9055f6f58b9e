/*
 * Declares PDF creation from an HTML document with a completion callback, plus printing and file
 * path lookup by file name.
 */
namespace DrariNo.Services.Misc
{
	public delegate void PDFCreationHandler(object param);

	public interface IPDFGeneratorService
	{
		void CreatePDF(string htmlDoc, string fileName, PDFCreationHandler pdfCreationResponse);
		void PrintPDF(string fileName);
		string GetFilePath(string fileName);
	}
}
