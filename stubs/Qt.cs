// Stand-in for Qt's QString copy and destruction: the value is one handle word.
internal unsafe partial class Module1
{
    internal static void CopyConstructQString(QString* self, QString* other)
    {
        CopyHandleValue(self, other, 8);
    }

    internal static void DestroyQString(QString* self)
    {
        DestroyHandleWord(self);
    }
}
