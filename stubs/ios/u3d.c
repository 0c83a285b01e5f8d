/*
 * Stands in for the iOS app's native side, which can't run here: the functions that
 * IOSLibraryBridge declares. Each prints its name and arguments; the string getters return a new
 * copy of what the host set for that function with u3d_stub_answer, or an empty string.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define GETTERS 4

static const char *getters[GETTERS] = {"u3d_GetBonesJsonString", "u3d_getString", "u3d_parseJson", "u3d_GetJsonString"};
static char *answers[GETTERS];

void u3d_stub_answer(const char *function, const char *value)
{
    for (int i = 0; i < GETTERS; i++) {
        if (strcmp(getters[i], function) == 0) {
            free(answers[i]);
            answers[i] = strdup(value);
        }
    }
}

static char *answer(const char *function)
{
    printf("%s()\n", function);
    fflush(stdout);
    for (int i = 0; i < GETTERS; i++) {
        if (strcmp(getters[i], function) == 0 && answers[i] != NULL)
            return strdup(answers[i]);
    }
    return strdup("");
}

static void print_string(const char *function, const char *value)
{
    printf("%s(%s)\n", function, value);
    fflush(stdout);
}

static void print_floats(const char *function, const float *array, int count)
{
    printf("%s([", function);
    for (int i = 0; i < count; i++)
        printf(i == 0 ? "%g" : ", %g", array[i]);
    printf("])\n");
    fflush(stdout);
}

void u3d_SendString(const char *input) { print_string("u3d_SendString", input); }

void u3d_SendBonesJsonString(const char *input) { print_string("u3d_SendBonesJsonString", input); }

void u3d_SendAvatarCode(const char *avatarCode) { print_string("u3d_SendAvatarCode", avatarCode); }

char *u3d_GetBonesJsonString(void) { return answer("u3d_GetBonesJsonString"); }

char *u3d_getString(void) { return answer("u3d_getString"); }

char *u3d_parseJson(void) { return answer("u3d_parseJson"); }

char *u3d_GetJsonString(void) { return answer("u3d_GetJsonString"); }

/* The 24 sizes that AddSizeInfo sends. */
void u3d_SendBodySize(const float *array) { print_floats("u3d_SendBodySize", array, 24); }

/* The first value is the count of values. */
void u3d_SendBoneSize(const float *array) { print_floats("u3d_SendBoneSize", array, (int)array[0]); }

void OpenCam(void)
{
    printf("OpenCam()\n");
    fflush(stdout);
}
