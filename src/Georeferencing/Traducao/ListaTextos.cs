/*
 * Portuguese display texts kept as compile-time constants, in regions that follow the screens:
 * general dialogs, main screen tabs, operation panel, configuration, system information, popups,
 * navigation guide and the single-value editor. Because they are const, their values are copied
 * into each assembly that uses them, so a changed text only reaches code that is rebuilt.
 */
namespace Georeferencing.Traducao
{
    /// <summary>Textos exibidos pelo aplicativo.</summary>
    public static class ListaTextos
    {
        #region Geral
        /// <summary>
        /// Several entries share a text, such as each Confirmar, but each is its own constant, so
        /// changing one screen's label leaves the others as they are.
        /// </summary>
        public const string BotaoConfirmar = "Confirmar";
        public const string BotaoNao = "Não";
        public const string BotaoSim = "Sim";
        public const string LabelMensagem0006 = "Atenção";
        public const string MensagemAvisoOperacaoEmAndamento = "Existe uma operação em andamento, deseja sair? O controlador de plantio continuará ligado.";
        #endregion

        #region Abas
        /// <summary>
        /// Three tab labels, matching the three EnumTelaRoot values by name.
        /// </summary>
        public const string RootAbaConfiguracao = "Configuração";
        public const string RootAbaNavegacao = "Navegação";
        public const string RootAbaOperacao = "Operação";
        #endregion

        #region Operação
        /// <summary>
        /// Pit and seedling wording are kept apart for the two controller types.
        /// </summary>
        public const string OperacaoLabelCovasHectare = "Covas/ha";
        public const string OperacaoLabelDistanciaEntreCovas = "Distância entre covas";
        public const string OperacaoLabelDistanciaEntreMudas = "Distância entre mudas";
        public const string OperacaoLabelMarcacaoDeCovas = "Marcação de covas";
        public const string OperacaoLabelMarcacaoDeMudas = "Marcação de mudas";
        public const string OperacaoLabelMarcarManual = "Marcar manual";
        public const string OperacaoLabelTotalDeCovas = "Total de covas";
        #endregion

        #region Configuração
        public const string ConfiguracaoCancelar = "Cancelar";
        public const string ConfiguracaoConfirmar = "Confirmar";
        public const string ConfiguracaoLabelDiurno = "Diurno";
        public const string ConfiguracaoLabelMarcador = "Marcador";
        public const string ConfiguracaoLabelSensor = "Sensor";
        public const string ConfiguracaoLabelTestarMarcadorDeCovas = "Testar";
        public const string ConfiguracaoDoAplicativoBtnConfigurar = "Configurar";
        public const string ConfiguracaoDoAplicativoControlador = "Controlador";
        /// <summary>
        /// Units in these labels match the model: metres for the distance settings and milliseconds
        /// for TempoDeAcionamentoEmMiliSegundos.
        /// </summary>
        public const string ConfiguracaoDoAplicativoDistanciaEntreGpsEMarcador = "Distância entre GPS e marcador (m)";
        public const string ConfiguracaoDoAplicativoDistanciaEntreGpsESensor = "Distância entre GPS e sensor (m)";
        public const string ConfiguracaoDoAplicativoDistanciaEntreLinhas = "Distância entre linhas (m)";
        /// <summary>
        /// Same text as TelaMultiExibicoesEndereco below.
        /// </summary>
        public const string ConfiguracaoDoAplicativoEnderacoEletronica = "Endereço da eletrônica";
        public const string ConfiguracaoDoAplicativoLabelGeoForest = "GeoForest";
        public const string ConfiguracaoDoAplicativoLabelTipoAplicacao = "Tipo de aplicação";
        public const string ConfiguracaoDoAplicativoLabelTipoControle = "Tipo de controle";
        public const string ConfiguracaoDoAplicativoParametroControlador = "Parâmetros do controlador";
        public const string ConfiguracaoDoAplicativoTempoDeAcionamento = "Tempo de acionamento (ms)";
        public const string ConfiguracaoDoAplicativoTitulo = "Configuração do aplicativo";
        #endregion

        #region Informação do sistema
        public const string InformacaoDoSistemaLabelDados = "Dados do sistema";
        public const string InformacaoDoSistemaLabelNumeroSerie = "Número de série";
        public const string InformacaoDoSistemaLabelVersaoSoftware = "Versão do software";
        public const string InformacaoDoSistemaTitulo = "Informações do sistema";
        #endregion

        #region PopUps
        /// <summary>
        /// The sensor popup texts mirror the marker ones, except that the advanced sensor popup has
        /// only an address entry, as in SensorMudaAvancadoPopUpViewModel.
        /// </summary>
        public const string PopUpMarcadorDeCovasAvancadoControle = "Controle";
        public const string PopUpMarcadorDeCovasAvancadoEndereco = "Endereço";
        public const string PopUpMarcadorDeCovasAvancadoTitulo = "Marcador de covas avançado";
        public const string PopUpMarcadorDeCovasConfiguracaoAvancada = "Configuração avançada";
        public const string PopUpMarcadorDeCovasTitulo = "Marcador de covas";
        public const string PopUpSensorDeMudasAvancadaEndereco = "Endereço";
        public const string PopUpSensorDeMudasAvancadoTitulo = "Sensor de mudas avançado";
        public const string PopUpSensorDeMudasConfiguracaoAvancada = "Configuração avançada";
        public const string PopUpSensorDeMudasTitulo = "Sensor de mudas";
        /// <summary>
        /// Same texts as ConfiguracaoDoAplicativoTitulo and InformacaoDoSistemaTitulo, kept as
        /// separate constants for the popup options.
        /// </summary>
        public const string PopUpSistemaConfiguracaoDoAplicativo = "Configuração do aplicativo";
        public const string PopUpSistemaInformacaoSistema = "Informações do sistema";
        public const string PopUpSistemaTitulo = "Sistema";
        #endregion

        #region Navegação
        public const string RootNavegacaoDesligado = "Desligado";
        public const string RootNavegacaoLimites = "Limites";
        public const string RootNavegacaoModoGuia = "Modo guia";
        public const string RootNavegacaoTravar = "Travar";
        public const string RootNavegacaoZoomMais = "Zoom +";
        public const string RootNavegacaoZoomMenos = "Zoom -";
        #endregion

        #region Tela de multi exibições
        public const string TelaMultiExibicoesCancelar = "Cancelar";
        public const string TelaMultiExibicoesConfirmar = "Confirmar";
        /// <summary>
        /// The unit (m) fits RootViewModel.DoseTeorica, which holds the clone's
        /// DistanciaEntreCovasEmMetros.
        /// </summary>
        public const string TelaMultiExibicoesDoseTeorica = "Dose teórica (m)";
        public const string TelaMultiExibicoesEndereco = "Endereço da eletrônica";
        #endregion
    }
}
