// Stand-in for the Steam client library libsteam_api: the exports that 004 Desktop/Steam/SteamAPI.cs loads, with the signed-in user, achievements, stats and workshop items kept in memory.
// Build (from the repository root): mkdir -p stubs/Steam/bin && gcc -shared -fPIC -O2 -o stubs/Steam/bin/libsteam_api.so stubs/Steam/steam_api.c
#include <dirent.h>
#include <stdbool.h>
#include <stdint.h>
#include <stdio.h>
#include <string.h>
#include <sys/stat.h>

#define API __attribute__((visibility("default")))
enum { OK = 1, FILE_NOT_FOUND = 9 };
enum { CALL_COMPLETED = 703, STATS_RECEIVED = 1101, CREATE_ITEM = 3403, SUBMIT_ITEM = 3404 };
enum { UPDATE_INVALID = 0, UPDATE_UPLOADING_CONTENT = 3 };

typedef struct { int32_t user; int32_t callback; void *param; int32_t size; } CallbackMsg;
typedef struct { uint64_t call; int32_t callback; uint32_t size; } CallCompleted;
#pragma pack(push, 4)
typedef struct { uint64_t game; int32_t result; uint64_t user; } StatsReceived;
#pragma pack(pop)
typedef struct { int32_t result; uint64_t item; bool agreement; } CreateItemResult;
typedef struct { int32_t result; bool agreement; uint64_t item; } SubmitItemResult;
typedef struct { const char **strings; int32_t count; } StringArray;

typedef struct { uint64_t user; char name[64]; bool achieved; int32_t i; float f; } Stat;
typedef struct {
	uint64_t id, owner; bool subscribed; int32_t visibility;
	char title[129], description[8000], tags[1024], content[1024], preview[1024], metadata[5000];
} Item;
typedef struct { uint64_t handle; Item item; bool submitted; uint64_t call; } Update;
typedef struct { int32_t callback; uint8_t data[24]; int32_t size; uint64_t call; } Message;

static uint64_t signedIn, user;	// the account the client runs with; the one SteamAPI_Init took
static bool running;
static Stat stats[256];
static int statCount;
static Item items[32];
static int itemCount;
static Update updates[8];
static int updateCount;
static Message queue[64], results[64], current;
static int queued, resultCount;
static uint64_t nextCall = 1;
static char itemText[16384];
static int self;

// Test hooks: the account signed in to the client (0: client not running) and a subscription.
API void SteamStandIn_LogOn(uint64_t steamID) { signedIn = steamID; if (running) user = steamID; }
API bool SteamStandIn_Subscribe(uint64_t id) { for (int i = 0; i < itemCount; i++) if (items[i].id == id) return items[i].subscribed = true; return false; }
API const char *SteamStandIn_ItemText(uint64_t id)
{
	itemText[0] = 0;
	for (int i = 0; i < itemCount; i++)
		if (items[i].id == id)
			snprintf(itemText, sizeof itemText, "%s|%s|%s|%d|%s|%s", items[i].title, items[i].description, items[i].tags, items[i].visibility, items[i].content, items[i].preview);
	return itemText;
}

static void post(int32_t callback, const void *data, int32_t size)
{
	if (queued == 64) return;
	queue[queued].callback = callback;
	memcpy(queue[queued].data, data, size);
	queue[queued++].size = size;
}

static uint64_t callResult(int32_t callback, const void *data, int32_t size)
{
	if (resultCount == 64) return 0;
	Message *r = &results[resultCount++];
	r->call = nextCall++;
	r->callback = callback;
	r->size = size;
	memcpy(r->data, data, size);
	CallCompleted done = { r->call, callback, (uint32_t)size };
	post(CALL_COMPLETED, &done, sizeof done);
	return r->call;
}

API bool SteamAPI_Init(void) { running = signedIn != 0; user = signedIn; return running; }
API void SteamAPI_RunCallbacks(void) {}
API bool SteamAPI_RestartAppIfNecessary(uint32_t app) { return false; }
API void SteamAPI_Shutdown(void) { running = false; queued = resultCount = updateCount = 0; }
API int32_t SteamAPI_GetHSteamPipe(void) { return 1; }
API void *SteamAPI_SteamUtils_v009(void) { return &self; }
API int32_t SteamAPI_ISteamUtils_GetAPICallFailureReason(void *p, uint64_t call) { return -1; }

API void SteamAPI_ManualDispatch_Init(void) {}
API void SteamAPI_ManualDispatch_RunFrame(int32_t pipe) {}
API bool SteamAPI_ManualDispatch_GetNextCallback(int32_t pipe, CallbackMsg *msg)
{
	if (queued == 0) return false;
	current = queue[0];
	memmove(queue, queue + 1, --queued * sizeof *queue);
	*msg = (CallbackMsg){ 1, current.callback, current.data, current.size };
	return true;
}
API void SteamAPI_ManualDispatch_FreeLastCallback(int32_t pipe) {}
API bool SteamAPI_ManualDispatch_GetAPICallResult(int32_t pipe, uint64_t call, void *out, int32_t size, int32_t expected, bool *failed)
{
	for (int i = 0; i < resultCount; i++)
		if (results[i].call == call && results[i].callback == expected && results[i].size <= size) {
			memcpy(out, results[i].data, results[i].size);
			*failed = false;
			results[i] = results[--resultCount];
			return true;
		}
	return false;
}
API bool SteamAPI_ISteamUtils_GetAPICallResult(void *p, uint64_t call, void *out, int32_t size, int32_t expected, bool *failed)
{
	return SteamAPI_ManualDispatch_GetAPICallResult(1, call, out, size, expected, failed);
}

// ISteamUser, ISteamFriends
API void *SteamAPI_SteamUser_v020(void) { return &self; }
API uint64_t SteamAPI_ISteamUser_GetSteamID(void *p) { return user; }
API int32_t SteamAPI_ISteamUser_GetHSteamUser(void *p) { return 1; }
API void *SteamAPI_SteamFriends_v017(void) { return &self; }
API void SteamAPI_ISteamFriends_ActivateGameOverlayToWebPage(void *p, const char *url, int32_t mode) {}

// ISteamUserStats: achievements and stats of each user, by name.
static Stat *entry(const char *name)
{
	for (int i = 0; i < statCount; i++)
		if (stats[i].user == user && strcmp(stats[i].name, name) == 0) return &stats[i];
	if (!running || statCount == 256 || strlen(name) >= 64) return NULL;
	stats[statCount] = (Stat){ .user = user };
	strcpy(stats[statCount].name, name);
	return &stats[statCount++];
}
API void *SteamAPI_SteamUserStats_v011(void) { return &self; }
API bool SteamAPI_ISteamUserStats_RequestCurrentStats(void *p)
{
	StatsReceived received = { 0, OK, user };
	if (running) post(STATS_RECEIVED, &received, sizeof received);
	return running;
}
API bool SteamAPI_ISteamUserStats_GetAchievement(void *p, const char *name, bool *achieved) { Stat *s = entry(name); if (s) *achieved = s->achieved; return s; }
API bool SteamAPI_ISteamUserStats_SetAchievement(void *p, const char *name) { Stat *s = entry(name); if (s) s->achieved = true; return s; }
API bool SteamAPI_ISteamUserStats_ClearAchievement(void *p, const char *name) { Stat *s = entry(name); if (s) s->achieved = false; return s; }
API bool SteamAPI_ISteamUserStats_SetStatInt32(void *p, const char *name, int32_t v) { Stat *s = entry(name); if (s) s->i = v; return s; }
API bool SteamAPI_ISteamUserStats_SetStatFloat(void *p, const char *name, float v) { Stat *s = entry(name); if (s) s->f = v; return s; }
API bool SteamAPI_ISteamUserStats_GetStatInt32(void *p, const char *name, int32_t *v) { Stat *s = entry(name); if (s) *v = s->i; return s; }
API bool SteamAPI_ISteamUserStats_GetStatFloat(void *p, const char *name, float *v) { Stat *s = entry(name); if (s) *v = s->f; return s; }
API bool SteamAPI_ISteamUserStats_StoreStats(void *p) { return running; }
API bool SteamAPI_ISteamUserStats_ResetAllStats(void *p, bool achievementsToo)
{
	for (int i = 0; i < statCount; i++)
		if (stats[i].user == user) { stats[i].i = 0; stats[i].f = 0; if (achievementsToo) stats[i].achieved = false; }
	return running;
}

// ISteamUGC: items are created at once; an update collects its fields and applies them on submit.
static Item *item(uint64_t id) { for (int i = 0; i < itemCount; i++) if (items[i].id == id) return &items[i]; return NULL; }
static Update *update(uint64_t handle)
{
	for (int i = 0; i < updateCount; i++)
		if (handle && updates[i].handle == handle && !updates[i].submitted) return &updates[i];
	return NULL;
}
static uint64_t folderBytes(const char *folder)
{
	uint64_t total = 0;
	char path[2048];
	struct stat st;
	DIR *dir = opendir(folder);
	for (struct dirent *e; dir && (e = readdir(dir));) {
		snprintf(path, sizeof path, "%s/%s", folder, e->d_name);
		if (stat(path, &st) == 0 && S_ISREG(st.st_mode)) total += st.st_size;
	}
	if (dir) closedir(dir);
	return total;
}
#define SET_TEXT(field) Update *u = update(handle); if (!u || strlen(text) >= sizeof u->item.field) return false; strcpy(u->item.field, text); return true;

API void *SteamAPI_SteamUGC_v014(void) { return &self; }
API uint64_t SteamAPI_ISteamUGC_CreateItem(void *p, uint32_t app, int32_t type)
{
	if (!running || itemCount == 32) return 0;
	items[itemCount] = (Item){ .id = 1000 + itemCount, .owner = user, .visibility = 2 };
	CreateItemResult r = { OK, items[itemCount++].id, false };
	return callResult(CREATE_ITEM, &r, sizeof r);
}
API uint64_t SteamAPI_ISteamUGC_StartItemUpdate(void *p, uint32_t app, uint64_t id)
{
	Item *it = item(id);
	if (!running || !it || it->owner != user || updateCount == 8) return 0;
	updates[updateCount] = (Update){ .handle = nextCall++, .item = *it };
	return updates[updateCount++].handle;
}
API bool SteamAPI_ISteamUGC_SetItemTitle(void *p, uint64_t handle, const char *text) { SET_TEXT(title) }
API bool SteamAPI_ISteamUGC_SetItemDescription(void *p, uint64_t handle, const char *text) { SET_TEXT(description) }
API bool SteamAPI_ISteamUGC_SetItemMetadata(void *p, uint64_t handle, const char *text) { SET_TEXT(metadata) }
API bool SteamAPI_ISteamUGC_SetItemContent(void *p, uint64_t handle, const char *text) { SET_TEXT(content) }
API bool SteamAPI_ISteamUGC_SetItemPreview(void *p, uint64_t handle, const char *text) { SET_TEXT(preview) }
API bool SteamAPI_ISteamUGC_SetItemUpdateLanguage(void *p, uint64_t handle, const char *text) { return update(handle); }
API bool SteamAPI_ISteamUGC_SetAllowLegacyUpload(void *p, uint64_t handle, bool allow) { return update(handle); }
API bool SteamAPI_ISteamUGC_SetItemVisibility(void *p, uint64_t handle, int32_t visibility)
{
	Update *u = update(handle);
	if (u) u->item.visibility = visibility;
	return u;
}
API bool SteamAPI_ISteamUGC_SetItemTags(void *p, uint64_t handle, const StringArray *tags)
{
	Update *u = update(handle);
	if (!u) return false;
	u->item.tags[0] = 0;
	for (int i = 0; i < tags->count; i++)
		snprintf(u->item.tags + strlen(u->item.tags), sizeof u->item.tags - strlen(u->item.tags), i ? ",%s" : "%s", tags->strings[i]);
	return true;
}
// The content folder must exist; the update then counts as uploading until its result is taken.
API uint64_t SteamAPI_ISteamUGC_SubmitItemUpdate(void *p, uint64_t handle, const char *note)
{
	Update *u = update(handle);
	struct stat st;
	if (!u) return 0;
	bool found = !u->item.content[0] || (stat(u->item.content, &st) == 0 && S_ISDIR(st.st_mode));
	if (found) *item(u->item.id) = u->item;
	SubmitItemResult r = { found ? OK : FILE_NOT_FOUND, false, u->item.id };
	u->submitted = true;
	return u->call = callResult(SUBMIT_ITEM, &r, sizeof r);
}
API int32_t SteamAPI_ISteamUGC_GetItemUpdateProgress(void *p, uint64_t handle, uint64_t *done, uint64_t *total)
{
	for (int i = 0; i < updateCount; i++)
		for (int j = 0; updates[i].handle == handle && updates[i].submitted && j < resultCount; j++)
			if (results[j].call == updates[i].call) {
				*done = 0;
				*total = folderBytes(updates[i].item.content);
				return UPDATE_UPLOADING_CONTENT;
			}
	return UPDATE_INVALID;
}
API uint32_t SteamAPI_ISteamUGC_GetNumSubscribedItems(void *p)
{
	uint32_t count = 0;
	for (int i = 0; i < itemCount; i++) count += items[i].subscribed;
	return count;
}
API uint32_t SteamAPI_ISteamUGC_GetSubscribedItems(void *p, uint64_t *ids, uint32_t max)
{
	uint32_t count = 0;
	for (int i = 0; i < itemCount && count < max; i++)
		if (items[i].subscribed) ids[count++] = items[i].id;
	return count;
}
API uint32_t SteamAPI_ISteamUGC_GetItemState(void *p, uint64_t id) { Item *it = item(id); return it && it->subscribed ? 1 | 4 : 0; }
API bool SteamAPI_ISteamUGC_GetItemInstallInfo(void *p, uint64_t id, uint64_t *sizeOnDisk, char *folder, uint32_t folderSize, uint32_t *timeStamp)
{
	Item *it = item(id);
	if (!it || !it->subscribed || !it->content[0] || folderSize == 0) return false;
	snprintf(folder, folderSize, "%s", it->content);
	*sizeOnDisk = folderBytes(it->content);
	*timeStamp = 0;
	return true;
}
API bool SteamAPI_ISteamUGC_GetItemDownloadInfo(void *p, uint64_t id, uint64_t *done, uint64_t *total) { return false; }
