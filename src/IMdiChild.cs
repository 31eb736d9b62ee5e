/*
 * Contract for MDI child windows: saving, printing and closing commands.
 */
namespace TalneVo
{
    public interface IMdiChild
    {
        void Save();
        void SaveAs();
        void Print();
        void PrintQuick();
        void PrintPreview();
        void Close();
    }
}
