// Stand-in for AtualizaDbcontrol.exe, the separate updater that FormConfiguracoesGerais starts
// beside the program after closing it. The real one fetches new versions from an update server,
// which does not exist here: this one says it was started and that there is nothing to fetch.
using System;

static class Program
{
    static void Main()
    {
        Console.WriteLine("AtualizaDbcontrol (stand-in) started: there is no update source here, nothing was updated.");
    }
}
