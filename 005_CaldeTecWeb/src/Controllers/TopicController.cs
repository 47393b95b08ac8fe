/*
 * Serves content topics as full pages, popups, embedded blocks and a password check. TopicDetails
 * and TopicBlock cache the TopicModel built by PrepareTopicModel, while TopicDetailsPopup builds
 * it fresh on each call. Password-protected topics reach the client with empty title and body.
 * Their content is returned only by Authenticate, as JSON, after the posted password matches.
 * TopicDetails also resolves a template view path through a second cache, keyed by template id
 * alone.
 */
using CaldeTec.Core;
using CaldeTec.Core.Caching;
using CaldeTec.Services.Localization;
using CaldeTec.Services.Topics;
using CaldeTec.Services.Users;
using CaldeTec.Web.Framework.Security;
using CaldeTec.Web.Models.Topics;
using System;
using System.Linq;
using System.Web.Mvc;

namespace CaldeTec.Web.Controllers
{
    public class TopicController : BasePublicController
    {
        #region Fields

        private readonly ITopicService _topicService;
        private readonly IWorkContext _workContext;
        private readonly IStoreContext _storeContext;
        private readonly ILocalizationService _localizationService;
        private readonly ICacheManager _cacheManager;
        private readonly ITopicTemplateService _topicTemplateService;

        #endregion

        #region Ctor

        public TopicController(ITopicService topicService,
            ILocalizationService localizationService,
            IWorkContext workContext,
            IStoreContext storeContext,
            ICacheManager cacheManager,
            ITopicTemplateService topicTemplateService)
        {
            this._topicService = topicService;
            this._workContext = workContext;
            this._storeContext = storeContext;
            this._localizationService = localizationService;
            this._cacheManager = cacheManager;
            this._topicTemplateService = topicTemplateService;
        }

        #endregion

        #region Methods

        [NonAction]
        protected virtual TopicModel PrepareTopicModel(Core.Domain.Topics.Topic topic)
        {
            // A null topic is treated as a caller error. The callers below check for a missing
            // topic and never pass null themselves.
            if (topic == null)
                throw new ArgumentNullException("topic");

            //topic
            var availableTopics = _topicService.GetAllTopics()
                .Where(x => x.IncludeInDetailsPageList)
                .OrderBy(x => x.DisplayOrder)
                .Select(x => new TopicModel.AvailableTopicItem { Id = x.Id, Name = x.Title, Url = Url.Action("TopicDetails", "Topic", new { topicId = x.Id }) })
                .ToList();

            // Title and Body are blanked when the topic is password-protected, so cached and
            // rendered models never carry that content. SeName is always empty.
            // AvailableTopicItems holds every topic flagged IncludeInDetailsPageList, ordered by
            // DisplayOrder, each with a TopicDetails URL. It is computed on every call, whatever
            // topic is passed.
            var model = new TopicModel
            {
                Id = topic.Id,
                SystemName = topic.SystemName,
                IncludeInSitemap = topic.IncludeInSitemap,
                IsPasswordProtected = topic.IsPasswordProtected,
                Title = topic.IsPasswordProtected ? "" : topic.Title,
                Body = topic.IsPasswordProtected ? "" : topic.Body,
                MetaKeywords = topic.MetaKeywords,
                MetaDescription = topic.MetaDescription,
                MetaTitle = topic.MetaTitle,
                SeName = "",
                TopicTemplateId = topic.TopicTemplateId,
                AvailableTopicItems = availableTopics
            };

            return model;
        }

        [AppHttpsRequirement(SslRequirement.Yes)]
        public ActionResult TopicDetails(int topicId)
        {
            // The key joins topic id, working language id and the user's role ids. For example,
            // topic 5, language 1 and roles 1 and 3 give "App.pres.topic.details.byid-5-1-1,3".
            // Users with different role sets therefore get separate entries.
            var cacheKey = string.Format("App.pres.topic.details.byid-{0}-{1}-{2}",
                topicId,
                _workContext.WorkingLanguage.Id,
                string.Join(",", _workContext.CurrentUser.GetUserRoleIds(false)));

            // The factory runs only when the key is absent. It yields null when no topic has this
            // id.
            var cacheModel = _cacheManager.Get(cacheKey, () =>
            {
                var topic = _topicService.GetTopicById(topicId);
                if (topic == null)
                    return null;

                return PrepareTopicModel(topic);
            });

            // An unknown topic id sends the visitor to the home page route rather than to an error
            // view.
            if (cacheModel == null)
                return RedirectToRoute("HomePage");

            // The template path is cached per template id only, so every language and role set
            // shares one entry.
            var cacheKeyTopicTemplatePath = string.Format("App.pres.topictemplate-{0}", cacheModel.TopicTemplateId);
            var topicTemplateViewPath = _cacheManager.Get(cacheKeyTopicTemplatePath, () =>
            {
                var template = _topicTemplateService.GetTopicTemplateById(cacheModel.TopicTemplateId);
                // An unknown template id falls back to the first template the service returns. If
                // there are none, a localized exception is thrown.
                if (template == null)
                    template = _topicTemplateService.GetAllTopicTemplates().FirstOrDefault();
                if (template == null)
                    throw new Exception(_localizationService.GetResource("web.no.default.template"));
                return template.ViewPath;
            });

            // The view is chosen by the template's ViewPath, not by the action name.
            return View(topicTemplateViewPath, cacheModel);
        }

        public ActionResult TopicDetailsPopup(string systemName)
        {
            // Nothing is cached here, so every popup request queries the topic by system name.
            var topic = _topicService.GetTopicBySystemName(systemName);

            // When no topic has this system name, the action returns null instead of a view.
            if (topic == null)
                return null;

            var model = PrepareTopicModel(topic);

            return PartialView("TopicPopup", model);
        }

        [ChildActionOnly]
        public ActionResult TopicBlock(string systemName)
        {
            // Uses the same key scheme as TopicDetails but a different prefix, so entries looked
            // up by system name never collide with entries looked up by id.
            var cacheKey = string.Format("App.pres.topic.details.bysystemname-{0}-{1}-{2}",
                systemName,
                _workContext.WorkingLanguage.Id,
                string.Join(",", _workContext.CurrentUser.GetUserRoleIds(false)));
            
            var cacheModel = _cacheManager.Get(cacheKey, () =>
            {
                var topic = _topicService.GetTopicBySystemName(systemName);
                if (topic == null)
                    return null;

                return PrepareTopicModel(topic);
            });

            // An unknown system name renders empty content, so the parent page simply shows
            // nothing for this block.
            if (cacheModel == null)
                return Content("");

            return PartialView(cacheModel);
        }

        [HttpPost]
        [ValidateInput(false)]
        public ActionResult Authenticate(int id, string password)
        {
            // All four fields start empty or false. A missing or unprotected topic therefore
            // returns Result false with no error text.
            var result = false;
            var title = string.Empty;
            var body = string.Empty;
            var error = string.Empty;

            var topic = _topicService.GetTopicById(id);

            if (topic != null && topic.IsPasswordProtected)
            {
                // The match is an exact, case-sensitive string comparison. A protected topic with
                // a null Password never matches.
                if (topic.Password != null && topic.Password.Equals(password))
                {
                    result = true;
                    title = topic.Title;
                    body = topic.Body;
                }
                else
                {
                    error = _localizationService.GetResource("Topic.WrongPassword");
                }
            }
            return Json(new
            {
                Result = result,
                Title = title,
                Body = body,
                Error = error
            });
        }

        #endregion
    }
}
