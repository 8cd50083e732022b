/*
 * Settings shared by every planting controller type, defaulting to 3 m between rows and address 1;
 * the attribute weaves change notifications into the setters, and Clone gives a separate copy to
 * edit.
 */
using System.ComponentModel;
using PropertyChanged;

namespace Georeferencing.Core.Model
{
    /// <summary>Configuração comum aos controladores de plantio.</summary>
    [AddINotifyPropertyChangedInterface]
    public abstract class ConfiguracaoDoControlador : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public double DistanciaEntreLinhasEmMetros { get; set; } = 3;

        public double DistanciaEntreMarcadorEixoYEmMetros { get; set; }

        public int EnderecoEletronico { get; set; } = 1;

        /// <summary>Cópia editável, sem os assinantes do original.</summary>
        public T Clone<T>() where T : ConfiguracaoDoControlador
        {
            var copia = (T)MemberwiseClone();
            // MemberwiseClone also copies the event field, so without this the copy's edits would
            // notify the original's subscribers.
            copia.PropertyChanged = null;
            return copia;
        }
    }
}
