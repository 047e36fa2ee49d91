// Stand-in: Mono's mscorlib has no System.Text.Encoding.Latin1 (.NET 5 and later), which ZoneGraphs.cs reads; this supplies it.
internal static class EncodingLatin1
{
    extension(System.Text.Encoding)
    {
        public static System.Text.Encoding Latin1 => System.Text.Encoding.GetEncoding(28591);
    }
}
