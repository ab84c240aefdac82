#region

using System;
using JALDETO;
using UnityEngine;

#endregion

namespace AR.Common
{
    /// <summary>
    /// Logica de Debug para os projetos
    /// </summary>
    internal static class ARDebug
    {
        #region Public Methods

        /// <summary>
        /// Escreve a mensagem no console com um formato especifico
        /// </summary>
        /// <param name="message">Conteudo da mensagem</param>
        /// <param name="args">Argumentos a serem utilizado na String.Format</param>
        public static void Log(string message, params object[] args)
        {
            var formattedMessage = string.Format(message, args);
#if DEBUG
            var debuggableProject = string.Format("[{0}:{1}.{2}]", DateTime.Now, typeof(ARDebug).Assembly.GetName().Name, typeof(ARDebug));
            Console.WriteLine(debuggableProject + formattedMessage);
#else
			var output = formattedMessage;
			if(Application.platform == RuntimePlatform.Android)
			{
				Console.WriteLine(output);
			}
#endif
        }

        /// <summary>
        /// Escreve um erro no console com um formato especifico
        /// </summary>
        /// <param name="message">Conteudo da mensagem</param>
        /// <param name="stacktrace">Pilha de execução do erro</param>
        public static void Error(string message, string stacktrace)
        {
            Console.Error.WriteLine(message + "\n" + stacktrace);
        }
        #endregion
    }
}
