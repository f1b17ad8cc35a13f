/*
 * Stand-in for mapi32.dll (Simple MAPI, Windows host code), used by CommonLib's
 * CommonLib.Networking.MAPI.CMapi under Mono on Linux.
 * Exports MAPILogon, MAPISendMail and MAPILogoff. MAPISendMail writes each message, with its
 * recipients and attachments, as a mail file (<n>.eml) into the folder named by the environment
 * variable MAPI32_OUTBOX (default: "MapiOutbox" in the working directory), where a run can read it.
 * Built by CommonLib/CommonLib.csproj; mapped by CommonLib.dll.config.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>
#include <unistd.h>

#define SUCCESS_SUCCESS 0
#define MAPI_E_FAILURE 2
#define MAPI_E_INVALID_SESSION 19
#define MAPI_E_ATTACHMENT_NOT_FOUND 11
#define MAPI_DIALOG 0x00000008
#define MAPI_TO 1
#define MAPI_CC 2
#define MAPI_BCC 3

typedef struct { unsigned int ulReserved, ulRecipClass; char *lpszName, *lpszAddress;
                 unsigned int ulEIDSize; void *lpEntryID; } MapiRecipDesc;
typedef struct { unsigned int ulReserved, flFlags, nPosition; char *lpszPathName, *lpszFileName;
                 void *lpFileType; } MapiFileDesc;
typedef struct { unsigned int ulReserved; char *lpszSubject, *lpszNoteText, *lpszMessageType,
                 *lpszDateReceived, *lpszConversationID; unsigned int flFlags;
                 MapiRecipDesc *lpOriginator; unsigned int nRecipCount; MapiRecipDesc *lpRecips;
                 unsigned int nFileCount; MapiFileDesc *lpFiles; } MapiMessage;

static unsigned long s_session = 0;
static int s_count = 0;

static const char *text(const char *s) { return s ? s : ""; }

static const char *address(const char *s)
{
    s = text(s);
    return strncmp(s, "SMTP:", 5) == 0 ? s + 5 : s;
}

unsigned int MAPILogon(void *hwnd, char *profile, char *password, unsigned int flags,
                       unsigned int reserved, unsigned long *session)
{
    (void)hwnd; (void)profile; (void)password; (void)flags; (void)reserved;
    *session = ++s_session;
    return SUCCESS_SUCCESS;
}

unsigned int MAPISendMail(unsigned long session, void *hwnd, MapiMessage *msg,
                          unsigned int flags, unsigned int reserved)
{
    static const char *kinds[] = { "Originator", "To", "Cc", "Bcc" };
    const char *dir = getenv("MAPI32_OUTBOX");
    char path[4096];
    FILE *f;
    unsigned int i;
    struct stat st;
    (void)hwnd; (void)reserved;
    if (session == 0 || session != s_session)
        return MAPI_E_INVALID_SESSION;
    for (i = 0; i < msg->nFileCount; i++)
        if (stat(text(msg->lpFiles[i].lpszPathName), &st) != 0)
            return MAPI_E_ATTACHMENT_NOT_FOUND;
    if (dir == NULL || *dir == 0)
        dir = "MapiOutbox";
    mkdir(dir, 0777);
    snprintf(path, sizeof(path), "%s/%d-%d.eml", dir, (int)getpid(), ++s_count);
    f = fopen(path, "w");
    if (f == NULL)
        return MAPI_E_FAILURE;
    for (i = 0; i < msg->nRecipCount; i++)
    {
        unsigned int k = msg->lpRecips[i].ulRecipClass;
        fprintf(f, "%s: \"%s\" <%s>\n", kinds[k <= MAPI_BCC ? k : MAPI_TO],
                text(msg->lpRecips[i].lpszName), address(msg->lpRecips[i].lpszAddress));
    }
    fprintf(f, "Subject: %s\n", text(msg->lpszSubject));
    fprintf(f, "X-MAPI-Send: %s\n", (flags & MAPI_DIALOG) ? "dialog" : "automatic");
    for (i = 0; i < msg->nFileCount; i++)
    {
        stat(msg->lpFiles[i].lpszPathName, &st);
        fprintf(f, "X-MAPI-Attachment: %s; file=%s; size=%ld\n", text(msg->lpFiles[i].lpszFileName),
                msg->lpFiles[i].lpszPathName, (long)st.st_size);
    }
    fprintf(f, "\n%s\n", text(msg->lpszNoteText));
    fclose(f);
    return SUCCESS_SUCCESS;
}

unsigned int MAPILogoff(unsigned long session, void *hwnd, unsigned int flags, unsigned int reserved)
{
    (void)hwnd; (void)flags; (void)reserved;
    if (session == 0 || session != s_session)
        return MAPI_E_INVALID_SESSION;
    return SUCCESS_SUCCESS;
}
