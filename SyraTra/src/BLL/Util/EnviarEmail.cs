/*
 * Sends one notification email using SMTP and message settings read from appSettings. The given
 * user ID is appended to the configured body, and the current time is appended to the subject.
 * Errors raised by Send are written to the RalroVex log and reported as false instead of being
 * thrown.
 */
using System;
using System.Configuration;
using System.Net.Mail;

namespace SyraTra.BLL.Util
{
    public class EnviarEmail
    {
        public bool enviarEmail(string CedulaUsuarioMovil)
        {

            //store your email and password in Web.config file appsetting section

            SmtpClient smtp = new SmtpClient();
            smtp.Host = ConfigurationManager.AppSettings.Get("Host");
            // Convert.ToInt32 throws if Port is missing or not numeric. This runs before the try
            // block, so that exception reaches the caller instead of being logged.
            smtp.Port = Convert.ToInt32(ConfigurationManager.AppSettings.Get("Port"));
            smtp.EnableSsl = true;
            smtp.UseDefaultCredentials = false;
            smtp.Credentials = new System.Net.NetworkCredential(ConfigurationManager.AppSettings.Get("Email"), ConfigurationManager.AppSettings.Get("Pass"));

            MailMessage msg = new MailMessage();
            msg.To.Add(new MailAddress(ConfigurationManager.AppSettings.Get("EmailSend")));

            msg.From = new MailAddress(ConfigurationManager.AppSettings.Get("Email"));
            // The "hh" in the format string is the 12-hour clock, and no AM/PM marker is included.
            msg.Subject = ConfigurationManager.AppSettings.Get("Subject") + " "+ System.DateTime.Now.ToString("dd / MMM / yyy hh:mm:ss");
            msg.Body = ConfigurationManager.AppSettings.Get("Body") + " " + CedulaUsuarioMovil;

            msg.IsBodyHtml = true;
            msg.Priority = MailPriority.Normal;
            try
            {
                smtp.Send(msg);
                return true;

            }
            catch (Exception ex1)
            {
                new MeldeVio.BLL.Log.RalroVex().InsertRalroVex("Proyecto: SyraTra - Clase: EnviarEmail - Método: enviarEmail - Error: " + ex1.Message + " INNER: " + (ex1.InnerException != null ? ex1.InnerException.ToString() : "No hay inner"));
            }
            finally
            {
                // The finally block disposes the message and the client whether Send succeeded or
                // failed. On success, the return value of true is already decided.
                msg.Dispose();
                smtp.Dispose();
            }
            // A send failure is logged and answers false.
            return false;
        }
    }
}
