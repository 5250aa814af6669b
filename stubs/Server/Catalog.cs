// Replacement for the app's content web service, not the service's own code: the replies of each
// method, computed from the data file, in the shapes the app's parsers read (HomePage, Category,
// Theme, Medium, Episode, HistoryModel, UserMediaInfo and WingVideoDataManager).
// Every reply has "status": "success", or "status": "error" with an int "errorCode". Lists sit
// under a container object ({ "@attributes": { "count": n }, "medium": [ ... ] }) as in the
// service's XML-like replies; "total" is the number of pages, "total_count" the number of items.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace ContentService
{
    public class Catalog
    {
        const int DefaultLimit = 24;
        // MovieType numbers: 360 and 180 ones (with the side-by-side and stacked layouts), and 3D ones.
        static readonly int[] Types360 = { 2, 3, 4, 5, 6, 10, 11, 12, 13, 14 };
        static readonly int[] Types3D = { 1, 3, 4, 5, 6, 8, 9 };

        class HistoryEntry
        {
            public string Mid;
            public string ItemId = "0";
            public int PlayTime;
            public long Stamp;
            public List<string> Looked = new List<string>();
        }

        class UserState
        {
            public string Uid;
            public List<string> Favorites = new List<string>();
            public List<HistoryEntry> History = new List<HistoryEntry>();
        }

        string baseUrl;
        JsonObject data;
        List<JsonObject> media = new List<JsonObject>();
        Dictionary<string, JsonObject> mediaById = new Dictionary<string, JsonObject>();
        Dictionary<string, UserState> users = new Dictionary<string, UserState>();

        static readonly string[] PublicMethods = {
            "getViewHomePageVr", "getCategoryMedia", "getThemeMedia", "voiceSearchMedia", "getHotSearchMedia",
            "getMediaItems", "getSearchResult", "getMedium", "getFeaturedMedia", "getCategories12", "immersive/api/getCategoryMedia",
            "getCategoryGame", "getGame", "getGameVersion", "version/version.txt"
        };
        static readonly string[] UserMethods = {
            "getUserFavoriteMedia", "getUserHistoryMedia", "addMediumFavorite", "deleteMediumFavorite",
            "addMediumHistory", "deleteMediumHistory", "getUserMediaInformation"
        };

        public Catalog(string dataFile, string baseUrl)
        {
            this.baseUrl = baseUrl;
            JsonDocumentOptions options = new JsonDocumentOptions();
            options.CommentHandling = JsonCommentHandling.Skip;
            data = JsonNode.Parse(File.ReadAllText(dataFile), null, options).AsObject();
            foreach (JsonNode node in data["media"].AsArray()) {
                JsonObject m = node.AsObject();
                media.Add(m);
                mediaById[Str(m, "mid")] = m;
            }
            ResetUsers();
        }

        /// <summary>Favourites and history per token, as the data file seeds them.</summary>
        public void ResetUsers()
        {
            users.Clear();
            foreach (JsonNode node in data["users"].AsArray()) {
                UserState user = new UserState();
                user.Uid = Str(node, "uid");
                foreach (string mid in Strings(node["favorites"]))
                    user.Favorites.Add(mid);
                if (node["history"] != null) {
                    foreach (JsonNode h in node["history"].AsArray()) {
                        HistoryEntry entry = new HistoryEntry();
                        entry.Mid = Str(h, "mid");
                        entry.ItemId = Str(h, "item_id", "0");
                        entry.PlayTime = Int(h, "playtime");
                        entry.Stamp = h["stamp"] == null ? 0 : h["stamp"].GetValue<long>();
                        if (entry.ItemId != "0")
                            entry.Looked.Add(entry.ItemId);
                        user.History.Add(entry);
                    }
                }
                users[Str(node, "token")] = user;
            }
        }

        /// <summary>The reply to one call, or null for a method the service doesn't have.</summary>
        public JsonObject Handle(string method, Dictionary<string, string> f)
        {
            bool isPublic = Array.IndexOf(PublicMethods, method) >= 0;
            if (!isPublic && Array.IndexOf(UserMethods, method) < 0)
                return null;
            // The token is sent only when the app is logged in; one the data file doesn't know is a
            // lost login (401), and the user's own lists need one.
            UserState user = null;
            string token = Field(f, "token", null);
            if (token != null && !users.TryGetValue(token, out user))
                return Error(401, "unknown token");
            if (!isPublic && user == null)
                return Error(401, "not logged in");

            switch (method) {
            case "getViewHomePageVr":
                return HomePage();
            case "getCategoryMedia":
                return CategoryMedia(f);
            case "getThemeMedia":
                return ThemeMedia(f);
            case "voiceSearchMedia":
                return Search(f, 1);
            case "getSearchResult":
                return Search(f, 0);
            case "getHotSearchMedia":
                return HotSearch(f);
            case "getMediaItems":
                return MediaItems(f);
            case "getMedium":
                return GetMedium(f);
            case "getFeaturedMedia":
                return Featured(f);
            case "getCategories12":
                return Categories();
            case "immersive/api/getCategoryMedia":
                return ImmersiveMedia(f);
            case "getCategoryGame":
                return CategoryGames(f);
            case "getGame":
                return GetGame(f);
            case "getGameVersion":
                return GameVersions(f);
            case "version/version.txt":
                return VersionManifest();
            case "getUserFavoriteMedia":
                return Favorites(user, f);
            case "getUserHistoryMedia":
                return History(user, f);
            case "addMediumFavorite":
                return AddFavorite(user, f);
            case "deleteMediumFavorite":
                return DeleteFavorite(user, f);
            case "addMediumHistory":
                return AddHistory(user, f);
            case "deleteMediumHistory":
                return DeleteHistory(user, f);
            case "getUserMediaInformation":
                return UserMediaInformation(user, f);
            default:
                return null;
            }
        }

        // ---------------- methods ----------------

        JsonObject HomePage()
        {
            JsonObject reply = Success();
            List<JsonObject> themes = new List<JsonObject>();
            foreach (JsonNode t in data["themes"].AsArray())
                themes.Add(ThemeJson(t));
            reply["themes"] = Container("theme", themes);

            JsonObject featured = FeaturedCategoryJson();
            featured["media"] = Container("medium", MediaJson(FeaturedMedia()));
            JsonObject featuredNode = new JsonObject();
            featuredNode["category"] = featured;
            reply["featured"] = featuredNode;

            int homeCount = Int(data, "home_media_count", 4);
            List<JsonObject> categories = new List<JsonObject>();
            foreach (JsonNode c in data["categories"].AsArray()) {
                JsonObject category = CategoryWithSubs(c);
                List<JsonObject> first = MediaOfCategory(Str(c, "cid"));
                if (first.Count > homeCount)
                    first.RemoveRange(homeCount, first.Count - homeCount);
                category["media_list"] = Container("medium", MediaJson(first));
                categories.Add(category);
            }
            reply["categories"] = Container("category", categories);
            return reply;
        }

        JsonObject CategoryMedia(Dictionary<string, string> f)
        {
            string cid = Field(f, "categoryid", "");
            if (cid == Str(data["featured"], "cid"))
                return ListReply(MediaJson(FeaturedMedia()), f, DefaultLimit);
            if (FindCategory(cid) == null)
                return Error(404, "no such category: " + cid);
            return ListReply(MediaJson(MediaOfCategory(cid)), f, DefaultLimit);
        }

        JsonObject ThemeMedia(Dictionary<string, string> f)
        {
            string tid = Field(f, "tid", "");
            foreach (JsonNode t in data["themes"].AsArray()) {
                if (Str(t, "tid") == tid)
                    return ListReply(MediaJson(MediaOf(Strings(t["mids"]))), f, DefaultLimit);
            }
            return Error(404, "no such theme: " + tid);
        }

        /// <summary>Titles containing the keyword (any case); type 1 is a voice search, 0 a text search.</summary>
        JsonObject Search(Dictionary<string, string> f, int type)
        {
            string keyword = Field(f, "keyword", "").Trim();
            List<JsonObject> found = new List<JsonObject>();
            if (keyword.Length > 0) {
                foreach (JsonObject m in media) {
                    if (Str(m, "title").IndexOf(keyword, StringComparison.OrdinalIgnoreCase) >= 0)
                        found.Add(m);
                }
            }
            JsonObject reply = ListReply(MediaJson(found), f, DefaultLimit);
            reply["media"]["@attributes"]["type"] = type;
            return reply;
        }

        /// <summary>The hot titles in the data file's order, paged like a text search.</summary>
        JsonObject HotSearch(Dictionary<string, string> f)
        {
            JsonObject reply = ListReply(MediaJson(MediaOf(Strings(data["hot"]))), f, DefaultLimit);
            reply["media"]["@attributes"]["type"] = 0;
            return reply;
        }

        /// <summary>A medium's episodes; without a limit (the app sends none for page 0) all of them.</summary>
        JsonObject MediaItems(Dictionary<string, string> f)
        {
            JsonObject m = FindMedium(f);
            if (m == null)
                return Error(404, "no such medium");
            List<JsonObject> items = new List<JsonObject>();
            if (m["episodes"] != null) {
                int seq = 1;
                foreach (JsonNode e in m["episodes"].AsArray()) {
                    items.Add(EpisodeJson(m, e, seq));
                    seq++;
                }
            }
            return ListReply(items, f, Math.Max(1, items.Count));
        }

        JsonObject GetMedium(Dictionary<string, string> f)
        {
            JsonObject m = FindMedium(f);
            if (m == null)
                return Error(404, "no such medium");
            JsonObject reply = Success();
            reply["medium"] = MediumJson(m);
            // The older app asks for the episodes with the medium (itemlistshow=1), in its item shape.
            if (Field(f, "itemlistshow", "0") == "1" && m["episodes"] != null) {
                JsonArray items = new JsonArray();
                int seq = 1;
                foreach (JsonNode e in m["episodes"].AsArray()) {
                    JsonObject item = EpisodeJson(m, e, seq++);
                    item["title"] = Str(e, "title");
                    item["mp4url"] = item["play_url"].GetValue<string>();
                    items.Add(item);
                }
                reply["medium"]["item_list"] = items;
            }
            return reply;
        }

        JsonObject Featured(Dictionary<string, string> f)
        {
            JsonObject list = ListReply(MediaJson(FeaturedMedia()), f, DefaultLimit);
            JsonObject category = FeaturedCategoryJson();
            foreach (string key in new string[] { "media", "total", "page", "total_count" }) {
                JsonNode value = list[key];
                list.Remove(key);
                category[key] = value;
            }
            JsonObject featured = new JsonObject();
            featured["category"] = category;
            JsonObject reply = Success();
            reply["featured"] = featured;
            return reply;
        }

        /// <summary>A top category with its sub-categories in its sub_list.</summary>
        JsonObject CategoryWithSubs(JsonNode c)
        {
            int arrangement = Int(c, "arrangement", 1);
            JsonObject category = CategoryJson(c, "0", arrangement);
            JsonArray subs = new JsonArray();
            if (c["sub"] != null) {
                foreach (JsonNode sub in c["sub"].AsArray())
                    subs.Add(CategoryJson(sub, Str(c, "cid"), arrangement));
            }
            category["sub_list"] = subs;
            return category;
        }

        /// <summary>The older versions' category tree: the top categories, each with its sub_list.</summary>
        JsonObject Categories()
        {
            List<JsonObject> categories = new List<JsonObject>();
            foreach (JsonNode c in data["categories"].AsArray())
                categories.Add(CategoryWithSubs(c));
            JsonObject reply = Success();
            reply["categories"] = Container("category", categories);
            return reply;
        }

        /// <summary>The immersive prototype's list: a page of its category's media, in its own item shape.</summary>
        JsonObject ImmersiveMedia(Dictionary<string, string> f)
        {
            string cid = Field(f, "categoryid", "");
            foreach (JsonNode c in data["immersive"].AsArray()) {
                if (Str(c, "cid") != cid)
                    continue;
                List<JsonObject> items = new List<JsonObject>();
                foreach (JsonObject m in MediaOf(Strings(c["mids"]))) {
                    JsonObject o = new JsonObject();
                    o["mid"] = Str(m, "mid");
                    o["title"] = Str(m, "title");
                    o["thumbnail"] = Image(Str(m, "image"));
                    o["medium"] = baseUrl + "videos/" + Str(m, "mid") + ".mp4";
                    o["description"] = Str(m, "introduction");
                    items.Add(o);
                }
                return ListReply(items, f, DefaultLimit);
            }
            return Error(404, "no such category: " + cid);
        }

        /// <summary>
        /// A category's games (all of them for no category id), a page as ListReply pages them, under
        /// "games", with the reply's version in "@attributes".
        /// </summary>
        JsonObject CategoryGames(Dictionary<string, string> f)
        {
            string cid = Field(f, "categoryid", "");
            List<JsonObject> games = new List<JsonObject>();
            foreach (JsonNode g in data["games"].AsArray()) {
                if (cid == "" || Str(g, "cid") == cid)
                    games.Add(GameJson(g));
            }
            JsonObject reply = ListReply(games, f, DefaultLimit, "games", "game");
            JsonObject attributes = new JsonObject();
            attributes["version"] = "1.0";
            reply["@attributes"] = attributes;
            return reply;
        }

        JsonObject GetGame(Dictionary<string, string> f)
        {
            foreach (JsonNode g in data["games"].AsArray()) {
                if (Str(g, "id") == Field(f, "gameid", "")) {
                    JsonObject reply = Success();
                    reply["game"] = GameJson(g);
                    return reply;
                }
            }
            return Error(404, "no such game");
        }

        /// <summary>The latest version of each game of a comma-separated id list ("21,23,").</summary>
        JsonObject GameVersions(Dictionary<string, string> f)
        {
            List<string> ids = new List<string>(Field(f, "gameid", "").Split(','));
            List<JsonObject> games = new List<JsonObject>();
            foreach (JsonNode g in data["games"].AsArray()) {
                if (!ids.Contains(Str(g, "id")))
                    continue;
                JsonObject o = new JsonObject();
                o["id"] = Str(g, "id");
                o["version_code"] = Str(g, "version_code");
                o["version_name"] = Str(g, "version_name");
                games.Add(o);
            }
            JsonObject reply = Success();
            reply["games"] = Container("game", games);
            return reply;
        }

        /// <summary>The app update on offer: { versionId, apkURL }.</summary>
        JsonObject VersionManifest()
        {
            JsonObject o = new JsonObject();
            o["versionId"] = Str(data["version"], "versionId");
            o["apkURL"] = baseUrl + Str(data["version"], "apk");
            return o;
        }

        JsonObject GameJson(JsonNode g)
        {
            List<string> images = new List<string>();
            foreach (string name in Strings(g["images"]))
                images.Add(Image(name));
            JsonObject o = new JsonObject();
            o["id"] = Str(g, "id");
            o["title"] = Str(g, "title");
            o["package"] = Str(g, "package");
            o["version_code"] = Str(g, "version_code");
            o["version_name"] = Str(g, "version_name");
            o["images"] = string.Join(" ", images);
            o["poster_hor"] = Image(Str(g, "poster"));
            o["poster_vert"] = Image(Str(g, "poster"));
            o["introduction"] = Str(g, "introduction");
            o["size"] = g["size"].GetValue<double>();
            o["score"] = Int(g, "score");
            o["download_count"] = Int(g, "download_count");
            o["left_tag_image"] = Int(g, "left_tag_image");
            o["download_url"] = baseUrl + "games/" + Str(g, "id") + ".zip";
            return o;
        }

        JsonObject Favorites(UserState user, Dictionary<string, string> f)
        {
            return ListReply(MediaJson(MediaOf(user.Favorites)), f, DefaultLimit);
        }

        JsonObject History(UserState user, Dictionary<string, string> f)
        {
            List<JsonObject> items = new List<JsonObject>();
            foreach (HistoryEntry h in user.History) {
                if (mediaById.ContainsKey(h.Mid))
                    items.Add(HistoryJson(h));
            }
            return ListReply(items, f, DefaultLimit);
        }

        JsonObject AddFavorite(UserState user, Dictionary<string, string> f)
        {
            JsonObject m = FindMedium(f);
            if (m == null)
                return Error(404, "no such medium");
            string mid = Str(m, "mid");
            user.Favorites.Remove(mid);
            user.Favorites.Insert(0, mid);
            // The points the user earns for it, as the older app reads them.
            JsonObject reply = Success();
            reply["extra"] = JsonNode.Parse("{\"score\": {\"value\": " + Int(data, "favorite_score") + "}}");
            return reply;
        }

        JsonObject DeleteFavorite(UserState user, Dictionary<string, string> f)
        {
            string mid = Field(f, "mediumid", "");
            if (mid == "0")
                user.Favorites.Clear();
            else
                user.Favorites.Remove(mid);
            return Success();
        }

        /// <summary>The newest entry goes first; one entry per medium, remembering each episode seen.</summary>
        JsonObject AddHistory(UserState user, Dictionary<string, string> f)
        {
            JsonObject m = FindMedium(f);
            if (m == null)
                return Error(404, "no such medium");
            string itemId = Field(f, "mediumitemid", "0");
            if (itemId == "")
                itemId = "0";
            if (itemId != "0" && FindEpisode(m, itemId) == null)
                return Error(404, "no such item: " + itemId);
            string mid = Str(m, "mid");
            HistoryEntry entry = FindHistory(user, mid);
            if (entry == null) {
                entry = new HistoryEntry();
                entry.Mid = mid;
            } else {
                user.History.Remove(entry);
            }
            user.History.Insert(0, entry);
            entry.ItemId = itemId;
            int playTime = 0;
            int.TryParse(Field(f, "playtime", "0"), out playTime);
            entry.PlayTime = playTime;
            entry.Stamp = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            if (itemId != "0" && !entry.Looked.Contains(itemId))
                entry.Looked.Add(itemId);
            return Success();
        }

        JsonObject DeleteHistory(UserState user, Dictionary<string, string> f)
        {
            string mid = Field(f, "mediumid", "");
            if (mid == "0") {
                user.History.Clear();
            } else {
                HistoryEntry entry = FindHistory(user, mid);
                if (entry != null)
                    user.History.Remove(entry);
            }
            return Success();
        }

        JsonObject UserMediaInformation(UserState user, Dictionary<string, string> f)
        {
            JsonObject m = FindMedium(f);
            if (m == null)
                return Error(404, "no such medium");
            string mid = Str(m, "mid");
            HistoryEntry h = FindHistory(user, mid);
            JsonObject info = new JsonObject();
            info["mid"] = mid;
            info["uid"] = user.Uid;
            info["favorated"] = user.Favorites.Contains(mid) ? "1" : "0";
            info["timestamp"] = h == null ? 0 : h.Stamp;
            info["item_id"] = h == null ? "0" : h.ItemId;
            info["history_play_time"] = h == null ? 0 : h.PlayTime;
            info["is_looked"] = h == null ? "" : string.Join(",", h.Looked);
            JsonObject reply = Success();
            reply["user_information"] = info;
            return reply;
        }

        // ---------------- reply pieces ----------------

        public static JsonObject Success()
        {
            JsonObject o = new JsonObject();
            o["status"] = "success";
            return o;
        }

        public static JsonObject Error(int code, string message)
        {
            JsonObject o = new JsonObject();
            o["status"] = "error";
            o["errorCode"] = code;
            o["message"] = message;
            return o;
        }

        static JsonObject Container(string itemName, List<JsonObject> items)
        {
            JsonArray array = new JsonArray();
            foreach (JsonObject item in items)
                array.Add(item);
            JsonObject attributes = new JsonObject();
            attributes["count"] = items.Count;
            JsonObject o = new JsonObject();
            o["@attributes"] = attributes;
            o[itemName] = array;
            return o;
        }

        /// <summary>
        /// One page: page is 1-based (0 or less reads as the first page but is echoed as sent), limit
        /// defaults to defaultLimit; total is the number of pages, total_count the number of items.
        /// </summary>
        static JsonObject ListReply(List<JsonObject> items, Dictionary<string, string> f, int defaultLimit,
            string listName = "media", string itemName = "medium")
        {
            int limit = IntField(f, "limit", defaultLimit);
            if (limit <= 0)
                limit = defaultLimit;
            int page = IntField(f, "page", 1);
            int first = (page < 1 ? 0 : page - 1) * limit;
            List<JsonObject> slice = new List<JsonObject>();
            for (int i = first; i < items.Count && i < first + limit; i++)
                slice.Add(items[i]);
            JsonObject reply = Success();
            reply[listName] = Container(itemName, slice);
            reply["total"] = (items.Count + limit - 1) / limit;
            reply["page"] = page;
            reply["total_count"] = items.Count;
            return reply;
        }

        JsonObject CategoryJson(JsonNode c, string pid, int arrangement)
        {
            JsonObject o = new JsonObject();
            o["cid"] = Str(c, "cid");
            o["name"] = Str(c, "name");
            o["pid"] = pid;
            o["arrangement"] = arrangement;
            return o;
        }

        JsonObject FeaturedCategoryJson()
        {
            JsonNode featured = data["featured"];
            return CategoryJson(featured, "0", Int(featured, "arrangement", 1));
        }

        JsonObject ThemeJson(JsonNode t)
        {
            JsonObject o = new JsonObject();
            o["tid"] = Str(t, "tid");
            o["title"] = Str(t, "title");
            o["comment"] = Str(t, "comment");
            o["cover"] = Image(Str(t, "cover"));
            o["pub_date"] = Str(t, "pub_date");
            o["is_category"] = Str(t, "is_category", "0");
            return o;
        }

        /// <summary>A Medium: strings for what the parser reads with GetString, numbers for GetInt/GetDouble.</summary>
        JsonObject MediumJson(JsonObject m)
        {
            string mid = Str(m, "mid");
            JsonObject o = new JsonObject();
            o["mid"] = mid;
            o["title"] = Str(m, "title");
            o["actor"] = Str(m, "actor");
            o["host"] = Str(m, "host");
            o["comment"] = Str(m, "comment");
            o["pub_date"] = Str(m, "pub_date");
            o["introduction"] = Str(m, "introduction");
            o["total"] = Total(m);
            o["now_episode"] = NowEpisode(m);
            o["duration"] = Int(m, "duration");
            o["score"] = m["score"] == null ? 0.0 : m["score"].GetValue<double>();
            o["logo_img"] = Int(m, "logo_img");
            o["media_type"] = Int(m, "media_type");
            o["pico_media_type"] = Int(m, "movie_type");
            o["provider"] = Str(m, "provider");
            o["image_link"] = Image(Str(m, "image"));
            o["image_link2"] = Image(Str(m, "image") + "_poster");
            o["play_url"] = baseUrl + "videos/" + mid + ".mp4";
            o["mp4url"] = baseUrl + "videos/" + mid + ".mp4";
            o["source"] = Str(m, "provider") == "velbebex" ? baseUrl + "videos/" + mid + "/download.mp4" : "";
            o["allow_download"] = Str(m, "allow_download", "0");
            // The older app's flags, from the movie type as the app's ModelTools counts 360 and 3D.
            int movieType = Int(m, "movie_type");
            o["immersive"] = Array.IndexOf(Types360, movieType) >= 0 ? "1" : "0";
            o["tridimensional"] = Array.IndexOf(Types3D, movieType) >= 0 ? "1" : "0";
            AddStreams(o, m, "videos/" + mid);
            return o;
        }

        JsonObject EpisodeJson(JsonObject m, JsonNode e, int seq)
        {
            string mid = Str(m, "mid");
            string itemId = Str(e, "item_id");
            JsonObject o = new JsonObject();
            o["mid"] = mid;
            o["item_id"] = itemId;
            o["item_title"] = Str(e, "title");
            o["seq"] = seq.ToString();
            o["date"] = Str(e, "date");
            o["duration"] = Int(e, "duration");
            o["play_url"] = baseUrl + "videos/" + mid + "/" + itemId + ".mp4";
            AddStreams(o, m, "videos/" + mid + "/" + itemId);
            return o;
        }

        /// <summary>A HistoryModel entry: an episode's own title and URLs when one was watched.</summary>
        JsonObject HistoryJson(HistoryEntry h)
        {
            JsonObject m = mediaById[h.Mid];
            JsonNode episode = h.ItemId == "0" ? null : FindEpisode(m, h.ItemId);
            string path = "videos/" + h.Mid;
            JsonObject o = new JsonObject();
            o["mid"] = h.Mid;
            o["history_item_id"] = episode == null ? "0" : h.ItemId;
            o["title"] = Str(m, "title");
            o["play_url"] = baseUrl + path + ".mp4";
            if (episode != null) {
                path = path + "/" + h.ItemId;
                o["history_item_title"] = Str(episode, "title");
                o["history_item_play_url"] = baseUrl + path + ".mp4";
            }
            o["logo_img"] = Int(m, "logo_img");
            o["provider"] = Str(m, "provider");
            o["velbebex_media_type"] = Int(m, "movie_type");
            o["media_type"] = Int(m, "media_type");
            o["image_link2"] = Image(Str(m, "image") + "_poster");
            o["now_episode"] = NowEpisode(m);
            o["total"] = Total(m);
            o["duration"] = Int(episode == null ? m : episode, "duration");
            o["history_playtime"] = h.PlayTime;
            o["history_stamp"] = h.Stamp;
            AddStreams(o, m, path);
            return o;
        }

        /// <summary>play_26x_* as objects of per-resolution URLs ({ "SD": url, "HD": url, ... }).</summary>
        void AddStreams(JsonObject o, JsonObject m, string path)
        {
            o["play_265_m3u8"] = Streams(m, path, "h265", "m3u8");
            o["play_264_m3u8"] = Streams(m, path, "h264", "m3u8");
            o["play_265_mp4"] = Streams(m, path, "h265", "mp4");
            o["play_264_mp4"] = Streams(m, path, "h264", "mp4");
        }

        JsonObject Streams(JsonObject m, string path, string codec, string extension)
        {
            JsonObject o = new JsonObject();
            foreach (string resolution in Strings(m["resolutions"]))
                o[resolution] = baseUrl + path + "/" + codec + "/" + resolution.ToLowerInvariant() + "." + extension;
            return o;
        }

        string Image(string name)
        {
            return baseUrl + "images/" + name + ".png";
        }

        // ---------------- look-ups ----------------

        List<JsonObject> MediaJson(List<JsonObject> list)
        {
            List<JsonObject> result = new List<JsonObject>();
            foreach (JsonObject m in list)
                result.Add(MediumJson(m));
            return result;
        }

        List<JsonObject> MediaOf(List<string> mids)
        {
            List<JsonObject> list = new List<JsonObject>();
            foreach (string mid in mids) {
                JsonObject m;
                if (mediaById.TryGetValue(mid, out m))
                    list.Add(m);
            }
            return list;
        }

        List<JsonObject> FeaturedMedia()
        {
            return MediaOf(Strings(data["featured"]["mids"]));
        }

        /// <summary>The media of a category and of its sub-categories, in the data file's order.</summary>
        List<JsonObject> MediaOfCategory(string cid)
        {
            List<string> cids = new List<string>();
            cids.Add(cid);
            JsonNode c = FindCategory(cid);
            if (c != null && c["sub"] != null) {
                foreach (JsonNode s in c["sub"].AsArray())
                    cids.Add(Str(s, "cid"));
            }
            List<JsonObject> list = new List<JsonObject>();
            foreach (JsonObject m in media) {
                foreach (string mc in Strings(m["cids"])) {
                    if (cids.Contains(mc)) {
                        list.Add(m);
                        break;
                    }
                }
            }
            return list;
        }

        JsonNode FindCategory(string cid)
        {
            foreach (JsonNode c in data["categories"].AsArray()) {
                if (Str(c, "cid") == cid)
                    return c;
                if (c["sub"] != null) {
                    foreach (JsonNode s in c["sub"].AsArray()) {
                        if (Str(s, "cid") == cid)
                            return s;
                    }
                }
            }
            return null;
        }

        /// <summary>The byte count of a file the service hands out: a medium's video, episode or download (the
        /// medium's "size", else "file_size"), the app update's ("file_size"); -1 for any other path.</summary>
        public long FileSize(string path)
        {
            long size = data["file_size"].GetValue<long>();
            if (path == Str(data["version"], "apk"))
                return size;
            JsonObject m;
            if (!path.StartsWith("videos/") || !mediaById.TryGetValue(path.Substring(7).Split('/', '.')[0], out m))
                return -1;
            return m["size"] == null ? size : m["size"].GetValue<long>();
        }

        JsonObject FindMedium(Dictionary<string, string> f)
        {
            JsonObject m;
            mediaById.TryGetValue(Field(f, "mediumid", ""), out m);
            return m;
        }

        static JsonNode FindEpisode(JsonObject m, string itemId)
        {
            if (m["episodes"] != null) {
                foreach (JsonNode e in m["episodes"].AsArray()) {
                    if (Str(e, "item_id") == itemId)
                        return e;
                }
            }
            return null;
        }

        static HistoryEntry FindHistory(UserState user, string mid)
        {
            foreach (HistoryEntry h in user.History) {
                if (h.Mid == mid)
                    return h;
            }
            return null;
        }

        /// <summary>Planned episodes for a series (or those present), 1 for a single video.</summary>
        static int Total(JsonObject m)
        {
            if (m["total"] != null)
                return Int(m, "total");
            return NowEpisode(m);
        }

        static int NowEpisode(JsonObject m)
        {
            return m["episodes"] == null ? 1 : m["episodes"].AsArray().Count;
        }

        // ---------------- small readers ----------------

        static string Str(JsonNode node, string key, string fallback = "")
        {
            JsonNode value = node[key];
            return value == null ? fallback : value.GetValue<string>();
        }

        static int Int(JsonNode node, string key, int fallback = 0)
        {
            JsonNode value = node[key];
            return value == null ? fallback : value.GetValue<int>();
        }

        static List<string> Strings(JsonNode array)
        {
            List<string> list = new List<string>();
            if (array != null) {
                foreach (JsonNode n in array.AsArray())
                    list.Add(n.GetValue<string>());
            }
            return list;
        }

        static string Field(Dictionary<string, string> f, string key, string fallback)
        {
            string value;
            return f.TryGetValue(key, out value) ? value : fallback;
        }

        static int IntField(Dictionary<string, string> f, string key, int fallback)
        {
            int value;
            return int.TryParse(Field(f, key, ""), out value) ? value : fallback;
        }
    }
}
