using System;
using System.Collections.Generic;
using System.Net;
using System.IO;
using RestSharp;
using System.Text.RegularExpressions;

namespace CALRITRA.Compagnons.VALMETOR
{
    /// <summary>
    /// This class offers methods to handle dematerialization and signing services using Contralia service. 
    /// As a result of the execution of methods belonging to this class, a transaction identifier oh the started transaction is returned. 
    /// This identifier is the key of all services of this process.
    /// </summary> 
    public class Contralia
    {

        private string _serviceURL;
        private string _username;
        private string _password;
        /// <summary>
        /// An empty string means no transaction is current. Every transaction method checks for it,
        /// and only BeginTransaction and OpenTransaction set it.
        /// </summary>
        private string _transactionId = "";
        /// <summary>
        /// This session holds the cookies of the Contralia login. It is created once by Login and
        /// then shared by every /Contralia/api call.
        /// </summary>
        private CookieContainer _loginCookieContainer;
        /// <summary>
        /// The eDoc application has its own session, separate from the Contralia one. Only
        /// CreateSignUrl and CreateViewUrl use this container.
        /// </summary>
        private CookieContainer _eDocLoginCookieContainer;
        /// <summary>
        /// RightToLeft makes the search start from the end of the response, and Singleline lets the
        /// surrounding ".*" run across line breaks. The named group "result" holds the text between
        /// the single quotes that follow an "=".
        /// </summary>
        private Regex _regexResult = new Regex(@".*='(?<result>[^']*)'.*", RegexOptions.Compiled | RegexOptions.RightToLeft | RegexOptions.Singleline);

        /// <summary>
        /// Contruct an instance of Contralia process.
        /// </summary>
        /// <param name="serviceURL">Contralia service URL</param>
        /// <param name="username">Username used to access Contralia service</param>
        /// <param name="password">Password used to access Contralia service</param>
        public Contralia(string serviceURL, string username, string password)
        {
            if (string.IsNullOrWhiteSpace(serviceURL))
                throw new ArgumentNullException("serviceURL");

            if (string.IsNullOrWhiteSpace(username))
                throw new ArgumentNullException("username");

            if (string.IsNullOrWhiteSpace(password))
                throw new ArgumentNullException("password");

            _serviceURL = serviceURL;
            _username = username;
            _password = password;
        }

        /// <summary>
        /// Authenticate a signatory trough the Contralia service. 
        /// This method needs to be call for all methods calling the Contralia service (except BeginTransaction and OpenTransaction for obvious reasons). 
        /// </summary>
        public void Login()
        {
            // Contralia authentification
            if (_loginCookieContainer == null)
            {
                // Each login step runs only while its container is still null, so repeated Login
                // calls reuse the sessions already obtained.
                var client = new RestClient(_serviceURL + @"/Contralia/login/auth");
                client.CookieContainer = new CookieContainer();

                var request = new RestRequest("/Contralia/j_spring_security_check", Method.POST);
                request.AddParameter("j_username", _username);
                request.AddParameter("j_password", _password);
                IRestResponse response = client.Execute(request);
                // A successful login is recognised only by the word "Bienvenue" in the returned
                // page. Any other page, such as a rejected password, is treated as a failure.
                if (!response.Content.Contains("Bienvenue"))
                    throw new Exception("Failed to log to Contralia");

                // The container is kept only after the welcome check has passed, so a failed
                // attempt leaves the field null and the next Login call retries.
                if (client.CookieContainer != null)
                    _loginCookieContainer = client.CookieContainer;
                else
                    throw new Exception("Failed to log to Contralia");
            }

            // eDoc authentification
            if (_eDocLoginCookieContainer == null)
            {
                // This login follows the same steps as the Contralia login, but against the eDoc
                // application.
                var client = new RestClient(_serviceURL + @"/eDoc/login/auth");
                client.CookieContainer = new CookieContainer();

                var request = new RestRequest("/eDoc/j_spring_security_check", Method.POST);
                request.AddParameter("j_username", _username);
                request.AddParameter("j_password", _password);
                IRestResponse response = client.Execute(request);
                if (!response.Content.Contains("Bienvenue"))
                    throw new Exception("Failed to log to eDoc");

                if (client.CookieContainer != null)
                    _eDocLoginCookieContainer = client.CookieContainer;
                else
                    throw new Exception("Failed to log to eDoc");
            }
        }

        /// <summary>
        /// Turns a service error reply into an exception. Replies that do not match the exact form
        /// {"erreur":{"msg":"..."}} pass through silently, including replies with extra spaces
        /// between the tokens.
        /// </summary>
        private void throwExceptionOnError(IRestResponse response)
        {
            // The message group stops at the first double quote, so a message that contains one
            // does not match this pattern and no exception is raised.
            Regex regex = new Regex(@"{""erreur"":{""msg"":""(?<message>[^""]*)""}}", RegexOptions.Singleline);
            if (regex.IsMatch(response.Content))
                throw new Exception(regex.Match(response.Content).Groups["message"].Value);
        }

        /// <summary>
        /// Create a dematerialization process that permit to create a transactionId, a digital signature process. 
        /// Once a transaction is started, a signature process can be defined to materialized a signature.
        /// </summary>
        /// <param name="offerCode">Code as returned when a contract has been defined for this service</param>
        /// <param name="distributorCode">Dealer name of the company distributing the product (e.g: Orange), when “supplier reference” is not the name of a component of this company.</param>
        /// <param name="providerReference">Identification of the company providing the product (e.g. enterprise name/SIRET Number dealer/SEE FILING). This information appears in the documentation associated with the signature.</param>
        /// <param name="keywords">List of keywords associated with the signed document, which subsequently enables the document to be searched.</param>
        /// <param name="operative">Name of the person or service in charge of the dematerialization and signature or process.</param>
        /// <param name="signatories">Number of signatures between 1 and 4</param>
        /// <param name="testMode">Simulation mode for evaluation purposes. Value equal true or false. If this value (testMode) is set, the transaid return must have the prefix “T-“</param>
        public string BeginTransaction(string offerCode, string distributorCode, string providerReference, Dictionary<string, string> keywords, string operative, int signatories, bool testMode)
        {
            if (string.IsNullOrWhiteSpace(offerCode))
                throw new ArgumentNullException("offerCode");

            if (string.IsNullOrWhiteSpace(distributorCode))
                throw new ArgumentNullException("distributorCode");

            if (string.IsNullOrWhiteSpace(providerReference))
                throw new ArgumentNullException("providerReference");

            // Login must run first because the request below needs _loginCookieContainer.
            Login();

            // The offer code is part of the URL path as well as being sent as the "offre"
            // parameter.
            var client = new RestClient(_serviceURL + @"/Contralia/api/" + offerCode + @"/transactions");
            client.CookieContainer = _loginCookieContainer;

            var request = new RestRequest("/", Method.POST);
            request.AddParameter("offre", offerCode);
            request.AddParameter("distributeur", distributorCode);
            request.AddParameter("referenceFournisseur", providerReference);
            string serializedKeywords = "";
            if (keywords != null)
                foreach (var keyword in keywords)
                {
                    // Keywords are joined as "key=value" pairs separated by ", ". For example,
                    // {a:1, b:2} gives "a=1, b=2". A null or empty dictionary sends an empty
                    // string.
                    serializedKeywords += (serializedKeywords == "" ? "" : ", ") + keyword.Key + "=" + keyword.Value;
                }
            request.AddParameter("keywords", serializedKeywords);
            request.AddParameter("operateur", operative);
            request.AddParameter("nbSigs", signatories);
            request.AddParameter("testMode", testMode);

            IRestResponse response = client.Execute(request);

            throwExceptionOnError(response);

            if (!_regexResult.IsMatch(response.Content))
                throw new Exception("Result Value can not be extracted.");
            // The extracted identifier becomes the current transaction, and all later calls on
            // this instance use it.
            _transactionId = _regexResult.Match(response.Content).Groups["result"].Value;
            return _transactionId;
        }

        /// <summary>
        /// Open a dematerialization process that permit to retrieve an existing computed transactionId, in order to create a new digital signature. 
        /// This feature can be used is the case of Application server failure.
        /// </summary>
        /// <param name="transactionId">Identification of the started signature job (e.g. TRA_2015_0159533). The transactionId is given by the BeginTransaction call.</param>
        public void OpenTransaction(string transactionId)
        {
            if (string.IsNullOrWhiteSpace(transactionId))
                throw new ArgumentNullException("transactionId");

            // The identifier is accepted as given. The service is not asked here whether the
            // transaction exists, so an unknown id surfaces only on the next call.
            Login();

            _transactionId = transactionId;
        }

        #region /transactions

        /// <summary>
        /// Cancel a signature transaction on a specified signature.
        /// </summary>
        /// <param name="signatoryId">Number of the signature to be cancel. Must be a number between 1 and 4.</param>
        /// <param name="reason">Reason for canceling the transaction on this signatory</param>
        public void CancelTransaction(string signatoryId, string reason)
        {
            // A reason is required only when a single signatory is targeted. With no signatoryId,
            // the reason may stay empty.
            if (!string.IsNullOrWhiteSpace(signatoryId) && string.IsNullOrWhiteSpace(reason))
                throw new Exception("Reason must be define if signatureId is specified.");

            if (_transactionId == "")
                throw new Exception("No transaction started.");

            // Like the other transaction calls, this relies on a prior BeginTransaction or
            // OpenTransaction having run Login, because the request reuses _loginCookieContainer.
            var client = new RestClient(_serviceURL + @"/Contralia/api/transactions/" + _transactionId + @"/abandon");
            client.CookieContainer = _loginCookieContainer;

            var request = new RestRequest("/", Method.POST);
            request.AddParameter("id", _transactionId);
            request.AddParameter("signatureId", signatoryId);
            request.AddParameter("raisonAbandon", reason);

            IRestResponse response = client.Execute(request);

            throwExceptionOnError(response);
        }

        /// <summary>
        /// Close the current signature transaction.
        /// </summary>
        /// <returns>Identifier of the closed transaction</returns>
        public string TerminateTransaction()
        {
            if (_transactionId == "")
                throw new Exception("No transaction started.");

            var client = new RestClient(_serviceURL + @"/Contralia/api/transactions/" + _transactionId + @"/cloture");
            client.CookieContainer = _loginCookieContainer;

            var request = new RestRequest("/", Method.POST);
            request.AddParameter("id", _transactionId);

            IRestResponse response = client.Execute(request);

            throwExceptionOnError(response);

            // The identifier is returned unchanged and remains current after closing, so status
            // and download calls still work.
            return _transactionId;
        }

        /// <summary>
        /// Retrieves full transaction data, both when it is closed or not closed. 
        /// The data returned are : signature dates, keywords enclosed when the transaction was instantiated, identification of all signatories involved by the signature, signature processing status. 
        /// Each signature has a status among: DONE, TOSIGN, OPENED, ABANDON, ABSENT, SIGNED, TIMEOUT, FAILED
        /// </summary>
        /// <returns>History of changes to the transactions witch contains: instantiation date, authors of the signature, keywords, identification of signatories for this transaction and status of the transaction, dates of consents for the processed signatures (If celle status is DONE)</returns>
        public string GetTransactionStatus()
        {
            if (_transactionId == "")
                throw new Exception("No transaction started.");

            var client = new RestClient(_serviceURL + @"/Contralia/api/transactions/" + _transactionId);
            client.CookieContainer = _loginCookieContainer;

            var request = new RestRequest("/", Method.GET);
            request.AddParameter("id", _transactionId);

            IRestResponse response = client.Execute(request);

            throwExceptionOnError(response);

            // The raw response body is returned as is, without any parsing.
            return response.Content;
        }

        /// <summary>
        /// Upload a Pdf file content to the partner’s platform.
        /// </summary>
        /// <param name="pdfFile">Local path of the document to upload</param>
        /// <param name="name">Name of the document to be stored within the Contralia platform</param>
        /// <param name="fields">List of predefined forms to be used as receptacles of signature seals</param>
        public void UploadDocumentToSign(string pdfFile, string name, string fields)
        {
            if (string.IsNullOrWhiteSpace(pdfFile))
                throw new ArgumentNullException("pdfFile");

            if (_transactionId == "")
                throw new Exception("No transaction started.");

            var client = new RestClient(_serviceURL + @"/Contralia/api/transactions/" + _transactionId + @"/contrat");
            client.CookieContainer = _loginCookieContainer;

            var request = new RestRequest("/", Method.POST);
            request.AddParameter("id", _transactionId);
            request.AddParameter("file", pdfFile);
            // The PDF is sent as a multipart file under the field name "file".
            request.AddFile("file", pdfFile, "multipart/form-data");
            request.AddParameter("nom", name);
            request.AddParameter("champs", fields);

            IRestResponse response = client.Execute(request);

            throwExceptionOnError(response);

        }

        #endregion

        #region /signatures

        /// <summary>
        /// Define a signatory of the current transaction at the given position.
        /// </summary>
        /// <param name="position">Position of the signatory in the transaction. Must be a number between 1 and 4.</param>
        /// <param name="fieldNumber">Field number used to invite the signatory to sign. Must be a number between 1 and 4. </param>
        /// <param name="civility">Civility code of the signer. 0 : Mr | 1 : Mrs | 2 : Miss</param>
        /// <param name="lastName">Last name of the signatory</param>
        /// <param name="firstName">First name of the signatory</param>
        /// <param name="email">Email address of the signatory</param>
        /// <param name="mobile">Cell phone number of the signatory</param>
        /// <param name="address1">1st address row of the signatory</param>
        /// <param name="address2">2nd address row of the signatory</param>
        /// <param name="zipCode">Zip code of the signatory</param>
        /// <param name="city">City of the signatory</param>
        /// <param name="country">Country of the signatory</param>
        /// <param name="companyName">Comapny name of the signatory</param>
        /// <param name="grade">Job function of the signatory</param>
        /// <param name="siren">SIREN Number of the signatory</param>
        /// <param name="signatureType">Type of signature. The 4 available: ADVANCED_WITHOUT_PROOF_OF_CONSENT | ADVANCED_WITHIN_THE_MEANING_OF_THE_CODE_OF_POSTAL_AND_ELECTRONIC_COMMUNICATIONS | ADVANCED_WITHIN_THE_MEANING_OF_ARTICLE_R_212_7_DEFINED_BY_THE_ARJEL  | ADVANCED_WITHIN_THE_MEANING_OF_ELECTRONIC_INVOICING</param>
        /// <returns>Signature identification which is unique within a transaction (e.g. SDR_2015_4_IDX_0)</returns>
        public string DefineContracting(int position, int fieldNumber, int civility, string lastName, string firstName, string email, string mobile, string address1, string address2, string zipCode, string city, string country, string companyName, string grade, string siren, string signatureType)
        {
            if (string.IsNullOrWhiteSpace(lastName))
                throw new ArgumentNullException("lastName");

            if (string.IsNullOrWhiteSpace(firstName))
                throw new ArgumentNullException("firstName");

            if (_transactionId == "")
                throw new Exception("No transaction started.");

            // The signatory position appears both in the URL path and in the "position" parameter.
            var client = new RestClient(_serviceURL + @"/Contralia/api/transactions/" + _transactionId + @"/contractant/" + position);
            client.CookieContainer = _loginCookieContainer;

            var request = new RestRequest("/", Method.POST);
            request.AddParameter("id", _transactionId);
            request.AddParameter("position", position);
            request.AddParameter("numChamp", fieldNumber);
            request.AddParameter("civilite", civility);
            request.AddParameter("nom", lastName);
            request.AddParameter("prenom", firstName);
            request.AddParameter("email", email);
            request.AddParameter("telephone", mobile);
            request.AddParameter("adresse.rue", address1);
            request.AddParameter("adresse.complementRue", address2);
            request.AddParameter("adresse.codePostal", zipCode);
            request.AddParameter("adresse.ville", city);
            request.AddParameter("adresse.pays", country);
            request.AddParameter("raisonSociale", companyName);
            request.AddParameter("qualite", grade);
            request.AddParameter("siren", siren);
            request.AddParameter("typeSignature", signatureType);
            IRestResponse response = client.Execute(request);

            throwExceptionOnError(response);

            if (!_regexResult.IsMatch(response.Content))
                throw new Exception("Result Value can not be extracted.");
            // This is the signature identifier that InviteToSign, CreateSignUrl and
            // DeclareProffOfConsent expect. It is not stored on the instance, so the caller must
            // keep it.
            return _regexResult.Match(response.Content).Groups["result"].Value;
        }

        /// <summary>
        /// Send a sign session to a signatory via the platform, with in particular the possibility of generating a contractual URL to be included in the email, and also to manage lifespan access of the digital session. 
        /// </summary>
        /// <param name="signatureId">Signature identifier to send the email too. The signatureId is given when DefineContracting is called.</param>
        /// <param name="successUrl">A URL where the signatory will be redirected in case of success</param>
        /// <param name="failureUrl">A URL where the signatory will be redirected in case of failure</param>
        /// <param name="validity">Number of days before the signature process is timed out</param>
        /// <param name="mailSubject">Subject of the email to be sent</param>
        /// <param name="mailBody">Body of the email to be sent</param>
        public void InviteToSign(string signatureId, string successUrl, string failureUrl, int validity, string mailSubject, string mailBody)
        {
            if (string.IsNullOrWhiteSpace(signatureId))
                throw new ArgumentNullException("signatureId");

            if (string.IsNullOrWhiteSpace(successUrl))
                throw new ArgumentNullException("successUrl");

            if (string.IsNullOrWhiteSpace(failureUrl))
                throw new ArgumentNullException("failureUrl");

            if (string.IsNullOrWhiteSpace(mailBody))
                throw new ArgumentNullException("mailBody");

            if (_transactionId == "")
                throw new Exception("No transaction started.");

            // Invitations go under /signatures rather than /transactions, and the signature id is
            // part of the path.
            var client = new RestClient(_serviceURL + @"/Contralia/api/signatures/" + _transactionId + @"/invitation/" + signatureId);
            client.CookieContainer = _loginCookieContainer;

            var request = new RestRequest("/", Method.POST);
            request.AddParameter("id", _transactionId);
            request.AddParameter("sigId", signatureId);
            request.AddParameter("urlSuccess", successUrl);
            request.AddParameter("urlFailure", failureUrl);
            request.AddParameter("validity", validity);
            request.AddParameter("mailsubject", mailSubject);
            request.AddParameter("mailbody", mailBody);

            IRestResponse response = client.Execute(request);

            throwExceptionOnError(response);
        }

        #endregion

        #region /documents

        /// <summary>
        /// Create a unique URL that enables signatory launching the sign session via an eDoc application using Webview.
        /// </summary>
        /// <param name="signaturesIds">List of signatures id concerned by the digital signing process. The signatureId is given when DefineContracting is called.</param>
        /// <param name="doneUrl">The URL to redirect the user to at the end of the process. This parameter is to use in redirect mode.</param>
        /// <param name="allSignaturesRequired">Indicates if all signatures are required</param>
        /// <param name="toDisplaySignaturesIds">List of signatures id displayed in the recapitulation window at the end of the process.</param>
        /// <param name="specificSignatureType">Type of signature used for the current extern signature process. Possible values : TWOFACTORMOBILEPHONE | MANUSCRITE | TWOFACTOREMAIL | AUTOSIGN</param>
        /// <param name="agreementText">Text shown to the user that is passed to the API. This text replaces the default "I accept" text.</param>
        /// <param name="layout">Personnalizable layout. Possible values : PAD_ONLY | CERTIFICATE_ONLY | ALL</param>
        /// <param name="hidePreview">Hide the preview panel on the left</param>
        /// <param name="hideDownload">Hide the download button at the end of the process</param>
        /// <param name="skipWelcome">skip step 1 (see step 1 in the eDoc web-application) and display the document directly</param>
        /// <param name="hidePadStorageButtons">Not supported</param>
        /// <param name="phoneReadOnly">Show the phone number of the recipient as read-only</param>
        /// <param name="forceReading">Force the signer to read the document before signing it : no : 0, partial reading : 1, full reading : any other value</param>
        /// <param name="padMode">Type of tray incorporation in the user interface in step2. MODAL : 0. INLINE : any other value</param>
        /// <returns>Unique URL of the Webview digital signing process.</returns>
        public string CreateSignUrl(string signaturesIds, string doneUrl, bool allSignaturesRequired, string toDisplaySignaturesIds, string specificSignatureType, string agreementText, string layout, bool hidePreview, bool hideDownload, bool skipWelcome, bool hidePadStorageButtons, bool phoneReadOnly, int forceReading, int padMode)
        {
            if (string.IsNullOrWhiteSpace(doneUrl))
                throw new ArgumentNullException("doneUrl");

            if (_transactionId == "")
                throw new Exception("No transaction started.");

            // This call uses the eDoc session, not the Contralia one.
            var client = new RestClient(_serviceURL + @"/eDoc/api/document/signUrl");
            client.CookieContainer = _eDocLoginCookieContainer;

            var request = new RestRequest("/", Method.GET);
            request.AddParameter("transactionId", _transactionId);
            request.AddParameter("signaturesIds", signaturesIds);
            request.AddParameter("doneUrl", doneUrl);
            // Booleans are sent as lowercase "true" or "false" strings.
            request.AddParameter("allSignaturesRequired", allSignaturesRequired ? "true" : "false");
            request.AddParameter("toDisplaySignaturesIds", toDisplaySignaturesIds);
            request.AddParameter("specificSignatureType", specificSignatureType);
            request.AddParameter("agreementText", agreementText);
            request.AddParameter("layout", layout);
            request.AddParameter("hidePreview", hidePreview ? "true" : "false");
            request.AddParameter("hideDownload", hideDownload ? "true" : "false");
            request.AddParameter("skipWelcome", skipWelcome ? "true" : "false");
            request.AddParameter("hidePadStorageButtons", hidePadStorageButtons ? "true" : "false");
            request.AddParameter("phoneReadOnly", phoneReadOnly ? "true" : "false");
            // The mapping is 0 to NO and 1 to PARTIAL_READING. Any other value, including 2 or -1,
            // gives FULL_READING.
            request.AddParameter("forceReading", forceReading == 0 ? "NO" : (forceReading == 1 ? "PARTIAL_READING" : "FULL_READING"));
            // Only 0 selects MODAL. Every other value selects INLINE.
            request.AddParameter("padMode", padMode == 0 ? "MODAL" : "INLINE");
            // The XML format is requested so that the reply is a single <url> element, which is
            // stripped below.
            request.AddParameter("format", "xml");

            IRestResponse response = client.Execute(request);

            throwExceptionOnError(response);

            // Only the <url> and </url> tags are removed, and any other text in the reply is
            // returned with the URL.
            return response.Content.Replace("<url>", "").Replace("</url>", "");
        }

        /// <summary>
        /// Create the URL for the standard view of the WebView eDoc. 
        /// </summary>
        /// <param name="signaturesIds">List of signatures id on which this url must check. The signatureId is given when DefineContracting is called.</param>
        /// <param name="layout">Personnalizable layout. Possible values : PAD_ONLY | CERTIFICATE_ONLY | ALL</param>
        /// <param name="hideQuit">Hide the quit button.</param>
        /// <param name="hideDownload">Hide the download button. If this parameter is set to yes, the quit button is shown instead of the download button.</param>
        /// <param name="skipWelcome">Skip step 1 (see step 1 in the eDoc web-application) and display the document directly.</param>
        /// <returns>Unique URL of the standard view process.</returns>
        public string CreateViewUrl(string signaturesIds, string layout, bool hideQuit, bool hideDownload, bool skipWelcome)
        {
            if (_transactionId == "")
                throw new Exception("No transaction started.");

            var client = new RestClient(_serviceURL + @"/eDoc/api/document/viewUrl");
            client.CookieContainer = _eDocLoginCookieContainer;

            var request = new RestRequest("/", Method.GET);
            request.AddParameter("transactionId", _transactionId);
            request.AddParameter("signaturesIds", signaturesIds);
            request.AddParameter("layout", layout);
            request.AddParameter("hideQuit", hideQuit ? "true" : "false");
            request.AddParameter("hideDownload", hideDownload ? "true" : "false");
            request.AddParameter("skipWelcome", skipWelcome ? "true" : "false");
            request.AddParameter("format", "xml");

            IRestResponse response = client.Execute(request);

            throwExceptionOnError(response);

            // The reply is handled the same way as in CreateSignUrl: only the url tags are
            // stripped.
            return response.Content.Replace("<url>", "").Replace("</url>", "");
        }

        /// <summary>
        /// Dump the seal associated with the supplier’s signature with the document PDF file to sign.
        /// </summary>
        public void PutProviderSignature()
        {
            if (_transactionId == "")
                throw new Exception("No transaction started.");

            var client = new RestClient(_serviceURL + @"/Contralia/api/transactions/" + _transactionId + @"/signature-fournisseur");
            client.CookieContainer = _loginCookieContainer;

            var request = new RestRequest("/", Method.POST);
            request.AddParameter("id", _transactionId);

            IRestResponse response = client.Execute(request);

            throwExceptionOnError(response);
        }

        /// <summary>
        /// Declare the state of consent for a signature.
        /// </summary>
        /// <param name="signatoryId">Signature identifier on wich this declaration must check. The signatureId is given when DefineContracting is called.</param>
        /// <param name="voucherDescription">Description of the probative element provided by the user.</param>
        /// <param name="voucherFile">Probative element provided by the user. Files accepted are : pdf|png|jpg|gif|doc|docx|zip|rar|odt|ods</param>
        public void DeclareProffOfConsent(string signatoryId, string voucherDescription, string voucherFile)
        {
            if (string.IsNullOrWhiteSpace(signatoryId))
                throw new ArgumentNullException("signatoryId");

            if (string.IsNullOrWhiteSpace(voucherDescription))
                throw new ArgumentNullException("voucherDescription");

            if (string.IsNullOrWhiteSpace(voucherFile))
                throw new ArgumentNullException("voucherFile");

            if (_transactionId == "")
                throw new Exception("No transaction started.");

            // Consent also goes under /signatures, with the signatory id in the path.
            var client = new RestClient(_serviceURL + @"/Contralia/api/signatures/" + _transactionId + @"/consentement/" + signatoryId);
            client.CookieContainer = _loginCookieContainer;

            var request = new RestRequest("/", Method.POST);
            request.AddParameter("transacid", _transactionId);
            request.AddParameter("id", signatoryId);
            request.AddParameter("justificatif.description", voucherDescription);
            request.AddParameter("justificatif.file", voucherFile);
            // The proof file is sent as a multipart file under "justificatif.file".
            request.AddFile("justificatif.file", voucherFile, "multipart/form-data");

            IRestResponse response = client.Execute(request);

            throwExceptionOnError(response);
        }

        /// <summary>
        /// Restitute the signed document.
        /// </summary>
        /// <param name="transactionId">Identification of the started signature job (e.g. TRA_2015_0159533). The transactionId is given by the BeginTransaction call.</param>
        /// <param name="name">Name to give for the signed data (file name witch res data will be writtent on)</param>
        /// <param name="file">Path and name of the file that will be outputted with requested data</param>
        [Obsolete]
        public void DownloadSignedDocument(string transactionId, string name, string file)
        {
            if (string.IsNullOrWhiteSpace(transactionId))
                throw new ArgumentNullException("transactionId");

            if (string.IsNullOrWhiteSpace(file))
                throw new ArgumentNullException("file");

            // This overload uses the explicit id and neither reads nor changes the current
            // transaction.
            var client = new RestClient(_serviceURL + @"/Contralia/api/transactions/" + transactionId + @"/contratSigne");
            client.CookieContainer = _loginCookieContainer;

            var request = new RestRequest("/", Method.GET);
            request.AddParameter("id", transactionId);
            request.AddParameter("nom", name);
            request.AddParameter("contentDisposition", "");

            IRestResponse response = client.Execute(request);

            throwExceptionOnError(response);

            // The raw response bytes are written as received, and any existing file at that path
            // is overwritten.
            File.WriteAllBytes(file, response.RawBytes);
        }

        /// <summary>
        /// Restitute the signed document.
        /// </summary>
        /// <param name="name">Name to give for the signed data (file name witch res data will be writtent on)</param>
        /// <param name="file">Path and name of the file that will be outputted with requested data</param>
        public void DownloadSignedDocument(string name, string file)
        {
            if (string.IsNullOrWhiteSpace(file))
                throw new ArgumentNullException("file");

            if (_transactionId == "")
                throw new Exception("No transaction started.");

            // This overload downloads the document of the current transaction, so a transaction
            // must be started or opened first.
            var client = new RestClient(_serviceURL + @"/Contralia/api/transactions/" + _transactionId + @"/contratSigne");
            client.CookieContainer = _loginCookieContainer;

            var request = new RestRequest("/", Method.GET);
            request.AddParameter("id", _transactionId);
            request.AddParameter("nom", name);
            request.AddParameter("contentDisposition", "");

            IRestResponse response = client.Execute(request);

            throwExceptionOnError(response);

            // The output file is replaced if it already exists.
            File.WriteAllBytes(file, response.RawBytes);
        }

        #endregion
    }
}
