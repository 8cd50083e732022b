// Stand-in for the app's Android head: starts the app, prints its screen as text and reads one command a line
// (tap, type, back, answer) until the end of input.
using System;
using Georeferencing;

namespace Host
{
    public static class Program
    {
        public static void Main()
        {
            var plataforma = Plataforma.Iniciar(() => new App());
            Console.WriteLine(plataforma.Tela());
            string linha;
            while (!plataforma.Encerrado && (linha = Console.ReadLine()) != null)
            {
                if (linha.Trim().Length == 0)
                    continue;
                try
                {
                    Console.WriteLine("> " + linha);
                    Console.WriteLine(plataforma.Executar(linha));
                }
                catch (InvalidOperationException erro)
                {
                    Console.WriteLine(erro.Message);
                }
            }
        }
    }
}
