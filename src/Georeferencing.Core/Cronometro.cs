/*
 * Times a named screen: the caller reads a start time in seconds, and CalculaTempoDeExecucao later
 * appends the elapsed seconds under nome to the list it was given.
 */
using System.Collections.Generic;
using System.Diagnostics;

namespace Georeferencing.Core
{
    /// <summary>Mede o tempo de execução de uma tela e o registra na lista de tempos.</summary>
    public class Cronometro
    {
        private readonly List<KeyValuePair<string, double>> listaDeTempos;
        private readonly string nome;

        public Cronometro(List<KeyValuePair<string, double>> listaDeTempos, string nome)
        {
            this.listaDeTempos = listaDeTempos;
            this.nome = nome;
        }

        public static double AcharTempoAtualSistemaEmSegundos() => Stopwatch.GetTimestamp() / (double)Stopwatch.Frequency;

        /// <summary>
        /// Elapsed time is now minus the start; e.g. start 12.5 s and now 14.0 s append (nome,
        /// 1.5).
        /// </summary>
        public void CalculaTempoDeExecucao(double tempoInicial) =>
            listaDeTempos.Add(new KeyValuePair<string, double>(nome, AcharTempoAtualSistemaEmSegundos() - tempoInicial));
    }
}
