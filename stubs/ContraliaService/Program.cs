// Stand-in for the Contralia e-signature service (its "Contralia" and "eDoc" applications), which
// 003's Contralia class calls and which cannot be had here. Written from that client's own requests
// and from how it reads the answers: form logins answering a "Bienvenue" page and a session cookie,
// transactions kept in memory with their document and signatories, answers as id='...' or
// <url>...</url>, errors as {"erreur":{"msg":"..."}}.
// Start: dotnet stubs/ContraliaService/bin/Debug/net10.0/ContraliaService.dll --user USER --password PASSWORD [--urls http://127.0.0.1:8085]
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

namespace ContraliaService
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            var builder = WebApplication.CreateBuilder(args);
            string utilisateur = builder.Configuration["user"], motDePasse = builder.Configuration["password"];
            if (string.IsNullOrWhiteSpace(utilisateur) || string.IsNullOrWhiteSpace(motDePasse))
            {
                Console.Error.WriteLine("usage: ContraliaService --user USER --password PASSWORD [--urls http://127.0.0.1:8085]");
                return 2;
            }
            if (string.IsNullOrEmpty(builder.Configuration["urls"]))
                builder.WebHost.UseUrls("http://127.0.0.1:8085");
            builder.Logging.SetMinimumLevel(LogLevel.Warning);

            var app = builder.Build();
            new Service(utilisateur, motDePasse).Map(app);
            app.Lifetime.ApplicationStarted.Register(() => Console.WriteLine("Contralia stand-in listening on " + string.Join(", ", app.Urls)));
            app.Run();
            return 0;
        }
    }

    public class Service
    {
        private readonly string _utilisateur, _motDePasse;
        private readonly object _verrou = new object();
        private readonly Dictionary<string, HashSet<string>> _sessions = new Dictionary<string, HashSet<string>> { { "Contralia", new HashSet<string>() }, { "eDoc", new HashSet<string>() } };
        /// <summary>
        /// In this stub, transactions live only in memory and are lost when the process stops,
        /// unlike the real service, which keeps them.
        /// </summary>
        private readonly Dictionary<string, Transaction> _transactions = new Dictionary<string, Transaction>();
        private readonly Dictionary<string, string> _liens = new Dictionary<string, string>();
        private int _compteur;

        public Service(string utilisateur, string motDePasse)
        {
            _utilisateur = utilisateur;
            _motDePasse = motDePasse;
        }

        public void Map(WebApplication app)
        {
            #region Logins

            foreach (var application in new[] { "Contralia", "eDoc" })
            {
                RequestDelegate login = async ctx =>
                {
                    var form = await ctx.Request.ReadFormAsync();
                    if ((string)form["j_username"] != _utilisateur || (string)form["j_password"] != _motDePasse)
                    {
                        await Page(ctx, 401, "<p>Identifiant ou mot de passe incorrect.</p>");
                        return;
                    }
                    string session = Guid.NewGuid().ToString("N");
                    lock (_verrou)
                        _sessions[application].Add(session);
                    // One session per application: the cookie goes back only to that application's paths.
                    ctx.Response.Cookies.Append("JSESSIONID", session, new CookieOptions { Path = "/" + application, HttpOnly = true });
                    await Page(ctx, 200, "<h1>Bienvenue " + _utilisateur + "</h1>");
                };
                // The client posts the check under its login page address; Spring Security matches the end of the path.
                app.MapPost("/" + application + "/j_spring_security_check", login);
                app.MapPost("/" + application + "/login/auth/" + application + "/j_spring_security_check", login);
            }

            #endregion

            #region /transactions

            Api(app, "POST", "/Contralia/api/{offre}/transactions", false, r =>
            {
                int nbSigs;
                if (!int.TryParse(r["nbSigs"], out nbSigs) || nbSigs < 1 || nbSigs > 4)
                    return Erreur(400, "nbSigs doit être compris entre 1 et 4");
                bool test = string.Equals(r["testMode"], "true", StringComparison.OrdinalIgnoreCase);
                var t = new Transaction
                {
                    Id = (test ? "T-" : "") + "TRA_" + DateTime.Now.Year + "_" + (++_compteur).ToString("0000000"),
                    Offre = r.Route("offre"), Distributeur = r["distributeur"], ReferenceFournisseur = r["referenceFournisseur"],
                    Keywords = r["keywords"], Operateur = r["operateur"], NbSigs = nbSigs, TestMode = test
                };
                _transactions.Add(t.Id, t);
                return Xml("<transaction id='" + t.Id + "'/>");
            });

            Api(app, "GET", "/Contralia/api/transactions/{id}", false, r => Xml(Statut(r.Transaction)));

            Api(app, "POST", "/Contralia/api/transactions/{id}/contrat", true, r =>
            {
                var fichier = r.Form?.Files.GetFile("file");
                if (fichier == null)
                    return Erreur(400, "Aucun document transmis");
                var contenu = new MemoryStream();
                fichier.CopyTo(contenu);
                if (!contenu.ToArray().Take(4).SequenceEqual("%PDF"u8.ToArray()))
                    return Erreur(400, "Le document transmis n'est pas un PDF");
                r.Transaction.Document = contenu.ToArray();
                r.Transaction.NomDocument = string.IsNullOrEmpty(r["nom"]) ? fichier.FileName : r["nom"];
                r.Transaction.Champs = r["champs"];
                return Xml(Statut(r.Transaction));
            });

            Api(app, "POST", "/Contralia/api/transactions/{id}/contractant/{position:int}", true, r =>
            {
                int position = int.Parse(r.Route("position"));
                if (position < 1 || position > r.Transaction.NbSigs)
                    return Erreur(400, "Position de signataire invalide : " + position);
                var s = new Signature
                {
                    Id = "SDR_" + DateTime.Now.Year + "_" + (++_compteur) + "_IDX_" + (position - 1), Position = position,
                    NumChamp = r["numChamp"], Civilite = r["civilite"], Nom = r["nom"], Prenom = r["prenom"], Email = r["email"],
                    Telephone = r["telephone"], TypeSignature = r["typeSignature"]
                };
                r.Transaction.Signatures.RemoveAll(x => x.Position == position);
                r.Transaction.Signatures.Add(s);
                return Xml("<signature id='" + s.Id + "'/>");
            });

            Api(app, "POST", "/Contralia/api/transactions/{id}/signature-fournisseur", true, r =>
            {
                if (r.Transaction.Document == null)
                    return Erreur(404, "Aucun document pour la transaction " + r.Transaction.Id);
                // This stub only records the time and leaves the document bytes as uploaded,
                // whereas the real service applies the provider's seal to the document.
                r.Transaction.SignatureFournisseur = DateTime.Now;
                return Xml(Statut(r.Transaction));
            });

            Api(app, "POST", "/Contralia/api/transactions/{id}/abandon", true, r =>
            {
                var concernees = r.Transaction.Signatures.Where(s => s.Statut != "DONE").ToList();
                if (!string.IsNullOrEmpty(r["signatureId"]))
                {
                    concernees = r.Transaction.Signatures.Where(s => s.Id == r["signatureId"]).ToList();
                    if (concernees.Count == 0)
                        return Erreur(404, "Signature inconnue : " + r["signatureId"]);
                }
                else
                    r.Transaction.Statut = "ABANDON";
                foreach (var s in concernees)
                {
                    s.Statut = "ABANDON";
                    s.RaisonAbandon = r["raisonAbandon"];
                }
                return Xml(Statut(r.Transaction));
            });

            Api(app, "POST", "/Contralia/api/transactions/{id}/cloture", true, r =>
            {
                if (r.Transaction.Document == null)
                    return Erreur(404, "Aucun document pour la transaction " + r.Transaction.Id);
                r.Transaction.Statut = "CLOSED";
                r.Transaction.DateCloture = DateTime.Now;
                return Xml(Statut(r.Transaction));
            });

            Api(app, "GET", "/Contralia/api/transactions/{id}/contratSigne", false, r =>
            {
                if (r.Transaction.Document == null)
                    return Erreur(404, "Aucun document pour la transaction " + r.Transaction.Id);
                // This stub sends back the uploaded bytes unchanged, while the real service
                // returns the signed PDF, whose bytes differ from the original.
                return Results.File(r.Transaction.Document, "application/pdf", string.IsNullOrEmpty(r["nom"]) ? r.Transaction.NomDocument : r["nom"]);
            });

            #endregion

            #region /signatures

            Api(app, "POST", "/Contralia/api/signatures/{id}/invitation/{sigId}", true, r =>
            {
                var s = r.Signature(r.Route("sigId"));
                if (s == null)
                    return Erreur(404, "Signature inconnue : " + r.Route("sigId"));
                s.Invitation = DateTime.Now;
                s.UrlSuccess = r["urlSuccess"];
                s.UrlFailure = r["urlFailure"];
                s.Validite = r["validity"];
                s.SujetMail = r["mailsubject"];
                s.CorpsMail = r["mailbody"];
                return Xml(Statut(r.Transaction));
            });

            Api(app, "POST", "/Contralia/api/signatures/{id}/consentement/{sigId}", true, r =>
            {
                var s = r.Signature(r.Route("sigId"));
                if (s == null)
                    return Erreur(404, "Signature inconnue : " + r.Route("sigId"));
                var justificatif = r.Form?.Files.GetFile("justificatif.file");
                if (justificatif == null)
                    return Erreur(400, "Aucun justificatif transmis");
                s.Justificatif = r["justificatif.description"] + " (" + justificatif.FileName + ", " + justificatif.Length + " octets)";
                s.DateConsentement = DateTime.Now;
                s.Statut = "DONE";
                return Xml(Statut(r.Transaction));
            });

            #endregion

            #region eDoc /document

            foreach (var vue in new[] { "sign", "view" })
            {
                Api(app, "GET", "/eDoc/api/document/" + vue + "Url", vue == "sign", r =>
                {
                    foreach (var sigId in (r["signaturesIds"] ?? "").Split(new[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries))
                        if (r.Signature(sigId.Trim()) == null)
                            return Erreur(404, "Signature inconnue : " + sigId);
                    string jeton = Guid.NewGuid().ToString("N");
                    _liens[jeton] = r.Transaction.Id;
                    var req = r.Context.Request;
                    return Xml("<url>" + req.Scheme + "://" + req.Host + "/eDoc/" + vue + "/" + jeton + "</url>");
                });
                // In this stub, a sign or view link opens a page that shows only a heading with
                // the transaction id, unlike the real service, which serves the interactive
                // signing and viewing page.
                app.MapGet("/eDoc/" + vue + "/{jeton}", (string jeton) =>
                {
                    lock (_verrou)
                        return _liens.TryGetValue(jeton, out var id)
                            ? Results.Content("<html><body><h1>" + (vue == "sign" ? "Signature" : "Consultation") + " de la transaction " + id + "</h1></body></html>", "text/html; charset=utf-8")
                            : Results.NotFound();
                });
            }

            #endregion
        }

        #region Outils

        /// <summary>
        /// Maps one API call: the application's session is required, the transaction named by the
        /// route's {id} (or eDoc's transactionId) must exist, and must still be open when the call changes it.
        /// </summary>
        private void Api(WebApplication app, string methode, string chemin, bool modifie, Func<Requete, IResult> action)
        {
            string application = chemin.Split('/')[1];
            app.MapMethods(chemin, new[] { methode }, async (HttpContext ctx) =>
            {
                var r = new Requete { Context = ctx, Form = ctx.Request.HasFormContentType ? await ctx.Request.ReadFormAsync() : null };
                lock (_verrou)
                {
                    if (!_sessions[application].Contains(ctx.Request.Cookies["JSESSIONID"] ?? ""))
                        return Erreur(401, "Session absente ou expirée, authentification requise");
                    string id = r.Route("id") ?? (application == "eDoc" ? r["transactionId"] : null);
                    if (id != null || application == "eDoc")
                    {
                        if (id == null || !_transactions.TryGetValue(id, out r.Transaction))
                            return Erreur(404, "Transaction inconnue : " + id);
                        if (modifie && r.Transaction.Statut != "OPEN")
                            return Erreur(409, "La transaction " + id + " n'est plus ouverte (" + r.Transaction.Statut + ")");
                    }
                    return action(r);
                }
            });
        }

        private static IResult Erreur(int code, string message)
        {
            return Results.Content("{\"erreur\":{\"msg\":\"" + message.Replace("\"", "'") + "\"}}", "application/json; charset=utf-8", null, code);
        }

        private static IResult Xml(string xml)
        {
            return Results.Content(xml, "application/xml; charset=utf-8");
        }

        private static Task Page(HttpContext ctx, int code, string corps)
        {
            ctx.Response.StatusCode = code;
            ctx.Response.ContentType = "text/html; charset=utf-8";
            return ctx.Response.WriteAsync("<html><body>" + corps + "</body></html>");
        }

        private static XAttribute A(string nom, object valeur)
        {
            if (valeur is DateTime date)
                valeur = date.ToString("s");
            return valeur == null ? null : new XAttribute(nom, valeur);
        }

        /// <summary>
        /// The transaction's full state: its data, its document and every signature with its status.
        /// </summary>
        private static string Statut(Transaction t)
        {
            return new XElement("transaction",
                A("id", t.Id), A("statut", t.Statut), A("offre", t.Offre), A("distributeur", t.Distributeur),
                A("referenceFournisseur", t.ReferenceFournisseur), A("operateur", t.Operateur), A("nbSigs", t.NbSigs),
                A("testMode", t.TestMode ? "true" : "false"), A("dateCreation", t.DateCreation), A("dateCloture", t.DateCloture),
                new XElement("keywords", t.Keywords ?? ""),
                t.Document == null ? null : new XElement("document", A("nom", t.NomDocument), A("taille", t.Document.Length),
                    A("champs", t.Champs), A("signatureFournisseur", t.SignatureFournisseur)),
                t.Signatures.OrderBy(s => s.Position).Select(s => new XElement("signature",
                    A("id", s.Id), A("position", s.Position), A("statut", s.Statut), A("civilite", s.Civilite), A("nom", s.Nom),
                    A("prenom", s.Prenom), A("email", s.Email), A("telephone", s.Telephone), A("typeSignature", s.TypeSignature),
                    A("invitation", s.Invitation), A("sujetMail", s.SujetMail), A("dateConsentement", s.DateConsentement), A("justificatif", s.Justificatif),
                    A("raisonAbandon", s.RaisonAbandon)))).ToString();
        }

        #endregion

        private class Requete
        {
            public HttpContext Context;
            public IFormCollection Form;
            public Transaction Transaction;

            /// <summary>
            /// A form field, or else a query string value; null when the client sent neither.
            /// </summary>
            public string this[string nom] => Form != null && Form.ContainsKey(nom) ? Form[nom].ToString() : Context.Request.Query.ContainsKey(nom) ? Context.Request.Query[nom].ToString() : null;

            public string Route(string nom) => Context.Request.RouteValues[nom] as string;

            public Signature Signature(string id) => Transaction.Signatures.FirstOrDefault(s => s.Id == id);
        }
    }

    public class Transaction
    {
        public string Id, Statut = "OPEN", Offre, Distributeur, ReferenceFournisseur, Keywords, Operateur, NomDocument, Champs;
        public int NbSigs;
        public bool TestMode;
        public DateTime DateCreation = DateTime.Now;
        public DateTime? DateCloture, SignatureFournisseur;
        public byte[] Document;
        public List<Signature> Signatures = new List<Signature>();
    }

    public class Signature
    {
        public string Id, Statut = "TOSIGN", NumChamp, Civilite, Nom, Prenom, Email, Telephone, TypeSignature;
        public string UrlSuccess, UrlFailure, Validite, SujetMail, CorpsMail, Justificatif, RaisonAbandon;
        public int Position;
        public DateTime? Invitation, DateConsentement;
    }
}
