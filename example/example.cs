/*
 * Writes each command-line argument as its own line through galnera_debug.
 */
using db;

class example
{
    static void Main(string[] args)
    {
        foreach (string arg in args)
            galnera_debug.showline(arg);
    }
}
