// Stand-in for Qt's QString copy and destruction: the value is one handle word.
internal unsafe partial class Module1
{
    internal static void fys(QString* self, QString* other)
    {
        CopyHandleValue(self, other, 8);
    }

    internal static void dyn(QString* self)
    {
        DestroyHandleWord(self);
    }
}
