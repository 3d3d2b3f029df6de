/*
 * Fetches a session's educational context as JSON and turns the first returned record into an HTML
 * alert block. RetornaContexto downloads the body, deserializes it into ContextoEducacionalJson,
 * whose data list holds ContextoEducacional records, and formats selected fields with HTML
 * encoding. Network and HTTP errors are not caught here, so the calling pages wrap the call and
 * show the exception message. An absent or empty data list yields null, which those pages report
 * as context not found.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Web;

namespace TesteIntegracao
{
    public class Contexto
    {
        /// <summary>
        /// Returns the HTML block for the first record at url, or null when the response has no
        /// records; records after the first are ignored.
        /// </summary>
        public string RetornaContexto(string url)
        {
            string strJson = string.Empty;
            HttpWebRequest httpRequest = (HttpWebRequest)WebRequest.Create(url);

            // Sends an Accept-Encoding for gzip and decompresses a gzip response before the reader
            // sees it, so the parser gets plain JSON text.
            httpRequest.AutomaticDecompression = DecompressionMethods.GZip;

            // GetResponse throws a WebException on a non-success status or a connection failure,
            // so nothing is parsed then; the using blocks close response, stream and reader even
            // if reading fails.
            using (HttpWebResponse httpResponse = (HttpWebResponse)httpRequest.GetResponse())
            using (Stream stream = httpResponse.GetResponseStream())
                using (StreamReader reader = new StreamReader(stream))
                strJson = reader.ReadToEnd();

            ContextoEducacionalJson contexto = JsonConvert.DeserializeObject<ContextoEducacionalJson>(strJson);

            // The null test covers a body whose data is explicitly null, which overwrites the
            // constructor's empty list; a body without data keeps the empty list and fails the
            // Count test.
            if (contexto.data == null || contexto.data.Count == 0)
                return null;
            else
                return string.Format(@"<div class='alert alert-success' role='alert'><ul>
                                                  <li>Coligada: {0}</li>
                                                  <li>Filial: {1} - {2}</li>
                                                  <li>Nível de ensino: {3}</li>
                                                  <li>RA: {4}</li>
                                                  <li>Aluno: {5}</li>
                                                  <li>Curso: {6} - {7}</li>
                                                  <li>Habilitação: {8} - {9}</li>
                                                  <li>Matriz: {10}</li>
                                                  <li>Turno: {11}</li>
                                                  <li>Id. Habilitação Filial: {12}</li>
                                                  <li>Cód. Usuário: {13}</li>
							                      <li>Email: {14}</li>
                                                </ul>
								
								</div>",
                contexto.data[0].codColigada.ToString(),
                contexto.data[0].codFilial.ToString(),
                HttpUtility.HtmlEncode(contexto.data[0].nomeFilial),
                HttpUtility.HtmlEncode(contexto.data[0].nomeTipoCurso),
                HttpUtility.HtmlEncode(contexto.data[0].ra),
                HttpUtility.HtmlEncode(contexto.data[0].nomeAluno),
                HttpUtility.HtmlEncode(contexto.data[0].codCurso),
                HttpUtility.HtmlEncode(contexto.data[0].nomeCurso),
                HttpUtility.HtmlEncode(contexto.data[0].codHabilitacao),
                HttpUtility.HtmlEncode(contexto.data[0].nomeHabilitacao),
                HttpUtility.HtmlEncode(contexto.data[0].nomeMatriz),
                HttpUtility.HtmlEncode(contexto.data[0].nomeTurno),
                contexto.data[0].idHabilitacaoFilial.ToString(),
                HttpUtility.HtmlEncode(contexto.data[0].codUsuarioAluno),
                string.IsNullOrEmpty(contexto.data[0].email)? string.Empty : HttpUtility.HtmlEncode(contexto.data[0].email));
        }
    }

    /// <summary>
    /// One element of the data array; Json.NET matches JSON names to these properties, and any
    /// absent field keeps its default, 0 for int and null for strings and nullables.
    /// </summary>
    public class ContextoEducacional
    {
        public int codColigada { get; set; }
        public int codFilial { get; set; }
        public string nomeFilial { get; set; }
        public int codTipoCurso { get; set; }
        public string nomeTipoCurso { get; set; }
        public string ra { get; set; }
        public string nomeAluno { get; set; }
        public string codUsuarioPai { get; set; }
        public string nomePai { get; set; }
        public string codUsuarioMae { get; set; }
        public string nomeMae { get; set; }
        public string codUsuarioRacad { get; set; }
        public string nomeRacad { get; set; }
        public string codUsuarioRespFinanceiro { get; set; }
        public string nomeRespFinanceiro { get; set; }
        public string codUsuarioRespContrato { get; set; }
        public string nomeRespContrato { get; set; }
        public int idHabilitacaoFilial { get; set; }
        public string codCurso { get; set; }
        public string nomeCurso { get; set; }
        public string codHabilitacao { get; set; }
        public string nomeHabilitacao { get; set; }
        public string nomeMatriz { get; set; }
        public string nomeTurno { get; set; }
        public Int32 idPerlet { get; set; }
        public string codPerlet { get; set; }
        public DateTime? dtInicio { get; set; }
        public int apresentacao { get; set; }
        public string codTurma { get; set; }
        public int? periodo { get; set; }
        public string sitMatHabilitacao { get; set; }
        public string sitMatPerLet { get; set; }
        public string codUsuarioAluno { get; set; }
        public string guid { get; set; }
        public string email { get; set; }
    };

    /// <summary>
    /// Root object of the response, holding the data array.
    /// </summary>
    public class ContextoEducacionalJson
    {
        public List<ContextoEducacional> data { get; set; }

        /// <summary>
        /// Starting with an empty list keeps data non-null when the response omits the property.
        /// </summary>
        public ContextoEducacionalJson()
        {
            data = new List<ContextoEducacional>();
        }
    }    
}
