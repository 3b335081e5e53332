/*
 * Stand-in for MAPI32.DLL (Simple MAPI), which hands a message to the mail client. There is no mail
 * client here: MAPISendMail, the one entry point Evdania.Email calls, puts the message into an
 * outbox folder instead, the folder named by the environment variable MAPI32_OUTBOX, else
 * "mapi32-outbox" in the current folder. Each message N becomes
 *
 *   mail-N.txt          To:/Cc:/Bcc: lines, Subject:, Attachment: lines, a blank line, the text
 *   mail-N-<file name>  a copy of each attachment, read when the message is handed over
 *
 * Return codes are the Simple MAPI ones.
 */
#include <errno.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>

#define SUCCESS_SUCCESS 0
#define MAPI_E_FAILURE 2
#define MAPI_E_ATTACHMENT_NOT_FOUND 11

typedef struct {
    uint32_t ulReserved;
    uint32_t ulRecipClass; /* 0 originator, 1 to, 2 cc, 3 bcc */
    char *lpszName;
    char *lpszAddress;
    uint32_t ulEIDSize;
    void *lpEntryID;
} MapiRecipDesc;

typedef struct {
    uint32_t ulReserved;
    uint32_t flFlags;
    uint32_t nPosition;
    char *lpszPathName;
    char *lpszFileName;
    void *lpFileType;
} MapiFileDesc;

typedef struct {
    uint32_t ulReserved;
    char *lpszSubject;
    char *lpszNoteText;
    char *lpszMessageType;
    char *lpszDateReceived;
    char *lpszConversationID;
    uint32_t flFlags;
    MapiRecipDesc *lpOriginator;
    uint32_t nRecipCount;
    MapiRecipDesc *lpRecips;
    uint32_t nFileCount;
    MapiFileDesc *lpFiles;
} MapiMessage;

static const char *file_name(const MapiFileDesc *file)
{
    const char *name = file->lpszFileName && *file->lpszFileName ? file->lpszFileName : file->lpszPathName;
    const char *slash = strrchr(name, '/');
    return slash ? slash + 1 : name;
}

static int copy_file(const char *from, const char *to)
{
    char buffer[65536];
    size_t n;
    int ok = 1;
    FILE *in = fopen(from, "rb");
    FILE *out;
    if (!in) return 0;
    out = fopen(to, "wb");
    if (!out) { fclose(in); return 0; }
    while ((n = fread(buffer, 1, sizeof buffer, in)) > 0)
        if (fwrite(buffer, 1, n, out) != n) { ok = 0; break; }
    if (ferror(in)) ok = 0;
    fclose(in);
    if (fclose(out) != 0) ok = 0;
    return ok;
}

uint32_t MAPISendMail(uintptr_t lhSession, uintptr_t ulUIParam, MapiMessage *lpMessage, uint32_t flFlags, uint32_t ulReserved)
{
    static const char *classes[] = { "From", "To", "Cc", "Bcc" };
    const char *outbox = getenv("MAPI32_OUTBOX");
    char path[4096];
    struct stat st;
    FILE *mail;
    uint32_t i;
    int number = 1;

    (void)lhSession; (void)ulUIParam; (void)flFlags; (void)ulReserved;
    if (!lpMessage) return MAPI_E_FAILURE;
    for (i = 0; i < lpMessage->nFileCount; i++)
        if (stat(lpMessage->lpFiles[i].lpszPathName, &st) != 0) return MAPI_E_ATTACHMENT_NOT_FOUND;

    if (!outbox || !*outbox) outbox = "mapi32-outbox";
    if (mkdir(outbox, 0777) != 0 && errno != EEXIST) return MAPI_E_FAILURE;
    for (;; number++) {
        snprintf(path, sizeof path, "%s/mail-%d.txt", outbox, number);
        if (stat(path, &st) != 0) break;
    }
    mail = fopen(path, "w");
    if (!mail) return MAPI_E_FAILURE;
    for (i = 0; i < lpMessage->nRecipCount; i++) {
        const MapiRecipDesc *r = &lpMessage->lpRecips[i];
        const char *address = r->lpszAddress ? r->lpszAddress : "";
        if (strncmp(address, "SMTP:", 5) == 0) address += 5;
        fprintf(mail, "%s: %s\n", classes[r->ulRecipClass <= 3 ? r->ulRecipClass : 1], *address ? address : (r->lpszName ? r->lpszName : ""));
    }
    fprintf(mail, "Subject: %s\n", lpMessage->lpszSubject ? lpMessage->lpszSubject : "");
    for (i = 0; i < lpMessage->nFileCount; i++) {
        const MapiFileDesc *file = &lpMessage->lpFiles[i];
        char copy[4096];
        snprintf(copy, sizeof copy, "%s/mail-%d-%s", outbox, number, file_name(file));
        if (!copy_file(file->lpszPathName, copy)) { fclose(mail); return MAPI_E_ATTACHMENT_NOT_FOUND; }
        fprintf(mail, "Attachment: %s\n", file_name(file));
    }
    fprintf(mail, "\n%s", lpMessage->lpszNoteText ? lpMessage->lpszNoteText : "");
    return fclose(mail) == 0 ? SUCCESS_SUCCESS : MAPI_E_FAILURE;
}
